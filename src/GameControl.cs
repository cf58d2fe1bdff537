/*
 * Wires the scene's UI objects into the Manager singleton on Awake, then resets the object pool on
 * Start. On a retry it reloads the level through the Manager; otherwise it shows the start screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameControl : MonoBehaviour
{
    Manager m;
    public LifeUI lifeUI;
    public FishUI fishUI;
    public Text ringCount;

    private void Awake()
    {
        // Runs in Awake so the Manager holds these references before any Start method uses them.
        m = Manager.Instance;
        m.fishUI = fishUI;
        m.lifeUI = lifeUI;
        m.RingCount = ringCount;
    }

    // Start is called before the first frame update
    void Start()
    {
        //对象池重置
        ObjectPool.Instance.Reset();
        //判断是否重玩
        if (m.isTry)
        {
            // PlayerPrefs.GetInt returns 0 when "LvNum" has never been saved.
            Manager.Instance.LvNumber= PlayerPrefs.GetInt("LvNum");
            //失敗画面を閉じる
            Manager.Instance.CloseUI("LoseUI");

            //ロード画面を開く
       
            Manager.Instance.ShowUI<LoadUI>("LoadUI");
            Manager.Instance.updateLv();
            Manager.Instance.CloseUI("StartUI");
            // Shows the main UI by restoring its scale, the same show/hide approach the enemy's
            // stun marker uses.
            GameObject.FindGameObjectWithTag("Canvas").transform.Find("MainUI").localScale=Vector3.one;
            return;
        }
        else
        {     
            //スタート画面を開く
            Manager.Instance.ShowUI<StartUI>("StartUI");
        }
        // Reached only on the non-retry path, because the retry branch returns early.
        if (!Manager.Instance.isOnce)
        {
            Manager.Instance.isOnce = true;
        }
    }

}
