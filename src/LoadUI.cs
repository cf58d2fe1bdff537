/*
 * Fades the full-screen image bg out or in, and Update picks the direction from isFinsh. Fading
 * out, isUp lowers alpha i by 0.4 per second until it is near 0, then closes the panel, gives the
 * player gravity and normal scale again, and clears isStop and isTry. Fading in, IsDown raises i
 * until it is near 1, then shows LoseUI if islose is set or sets IsWin otherwise, and closes the
 * panel. Each finished fade flips isFinsh.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadUI : UIBase
{
    public Image bg;
    public float pos_yMin;
    public float pos_yMax;

    Manager m;
    public bool isFinsh = true;
    Color c = new Color();
    /// <summary>
    /// Starting at 1, the first fade-out goes from opaque to clear in about 2.5 seconds (1 / 0.4).
    /// </summary>
    float i = 1;
    protected override void OnStart()
    {
        bg = bind.GetUI<Image>(0);
        c = bg.color;
        m = Manager.Instance;
        base.OnStart();
    }
    private void Update()
    {
        if (isFinsh)
        {
            isUp();
        }
        else
        {
            IsDown();
        }
    }
    //显示
    private void IsDown()
    {
        if (i >= 0)
        {
            i += 0.4f * Time.deltaTime;
            bg.color = new Color(1, 1, 1, i);
            // The fade stops within 0.02 of 1. At 60 frames per second a step is about 0.0067, so
            // at least one frame lands inside that range.
            if (Mathf.Abs(i - 1) <= 0.02f)
            {
                bg.color = new Color(1, 1, 1, 1);
                isFinsh = true;
                if (m.islose)
                {
                    Manager.Instance.ShowUI<LoseUI>("LoseUI");

                    print("???");
                }
                else
                {
                    m.IsWin = true;
                }
                Manager.Instance.CloseUI("LoadUI");
            }


        }


    }
    //关闭
    private void isUp()
    {
        if (bg.color.a <= 1)
        {
            i -= 0.4f * Time.deltaTime;
            bg.color = new Color(1, 1, 1, i);
            c.a += 0.01f * Time.deltaTime;

            if (Mathf.Abs(i) <= 0.02f)
            {
                bg.color = new Color(1, 1, 1, 0);
                c.a = 0;
                isFinsh = false;
                Manager.Instance.CloseUI("LoadUI");
                // Gravity set back to 1, isStop cleared and scale reset let the player move again
                // once the screen is clear.
                m.player.GetComponent<Rigidbody2D>().gravityScale = 1;
                m.isStop = false;
                m.isTry = false;
                print(m.isStop);
                m.player.transform.localScale = Vector2.one;
                if (m.IsWin)
                {
                    
                    m.IsWin = false;
                }
            }
        }
    }
}
