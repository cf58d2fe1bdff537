/*
 * Shows Manager.Fish as a row of icons from the bind's UI array: scale one shows an icon and scale
 * zero hides it. Each Refresh moves count one step toward m.Fish, so a gap of several needs
 * several calls through rf. rest hides the first count icons and sets count back to zero.
 */
using UnityEngine;
public class FishUI : UIBase
{
    Manager m;
    RectTransform t;
    int count;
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
       // A Fish value below zero or above the number of icons leaves every icon as it is.
       if(m.Fish>=0&&m.Fish <=bind.uiArr.Length)
        {
            if (m.Fish>count)
            {
                print(count);
                // With count 2 and Fish 4, this call shows icon 2 and sets count to 3. The next
                // call shows icon 3.
                t= bind.GetUI<RectTransform>(count);
                t.localScale = Vector2.one;
                count++;

            }
            else if(m.Fish<count)
            {
                // Hides the last shown icon.
                t = bind.GetUI<RectTransform>(count - 1);
                t.localScale = Vector2.zero;
                count--;
                print(count);
              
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
        for (int i = 0; i < count; i++)
        {
            t = bind.GetUI<RectTransform>(i);
            t.localScale = Vector2.zero;

        }
        count = 0;
    }
}
