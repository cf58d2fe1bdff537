/*
 * Shows Manager.Life as up to three life icons, with count starting at 3 as if all were shown.
 * Each Refresh shows or hides one icon, moving count one step toward Life. rest shows the first
 * three icons and sets count back to 3.
 */
using UnityEngine;
using UnityEngine.UI;
public class LifeUI : UIBase
{
    Manager m;
    RectTransform t;
    int count=3;
    protected override void OnAwake()
    {
        base.OnAwake();
        m = Manager.Instance;
    }
    protected override void OnStart()
    {
        base.OnStart();
    }
    protected override void Refresh()
    {

        base.Refresh();
       // Life must be from 0 to 3 and no more than the number of icons; otherwise nothing changes.
       // For example, with count 3 and Life 1, the first call hides icon 2 and the second hides
       // icon 1.
       if(m.Life <= bind.uiArr.Length&&m.Life>=0&&m.Life<=3)
        {
            if (m.Life>count)
            {
                t= bind.GetUI<RectTransform>(count);
                t.localScale = Vector2.one;
                count++;
            }
            else if(m.Life<count)
            {
                t = bind.GetUI<RectTransform>(count - 1);
                t.localScale = Vector2.zero;
                count--;
            }
        }
    }
    public void rf()
    {
        Refresh();
        print("刷新");
    }
    public void rest()
    {
        for (int i = 0; i < 3; i++)
        {
            t = bind.GetUI<RectTransform>(i);
            t.localScale = Vector2.one;

        }
        count = 3;
    }

}
