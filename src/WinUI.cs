/*
 * Level-complete screen: binds five Text fields through bind, fills them with weighted scores on
 * Refresh, and the next button advances to the next level through Manager.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class WinUI : UIBase {
    //结算物品的text值
    private GameObject NextBtn;
    Text R ;
    Text F;
    Text L;
    Text E;
    Text Score;
    Manager m;

    protected override void OnAwake()
    {
        base.OnAwake();
        NextBtn = transform.Find("NextBtn").gameObject;
        Manager.Instance.win = this;
        m = Manager.Instance;

        // Indices 0 to 4 must match the order of the Text objects in the bound uiArr.
        R = bind.GetUI<Text>(0);
        F = bind.GetUI<Text>(1);
        L = bind.GetUI<Text>(2);
        E = bind.GetUI<Text>(3);
        Score = bind.GetUI<Text>(4);
    }
    protected override void OnStart()
    {
        base.OnStart();
        TriggerEvent.Get(NextBtn).click += OnNextLv;

        print(R.name + L.name + F.name + E.name + Score.name);
    }

    private void OnNextLv(GameObject obj, PointerEventData data)
    {
        Manager.Instance.player.transform.position = Vector3.one;
        Manager.Instance.lvObj.gameObject.SetActive(false);
        Manager.Instance.IsWin = false;
        print("加载下一关");
        Manager.Instance.LvNumber++;
        Manager.Instance.ShowUI<LoadUI>("LoadUI");
        Manager.Instance.CloseUI("WinUI");
        Manager.Instance.Reset();
        Manager.Instance.ClickClip();
    }
    protected override void Refresh()
    {
        base.Refresh();
        R.text = m.Ring + "*2="+(m.Ring*2);
        F.text = m.Fish + "*3=" + (m.Fish * 3);
        L.text= m.Life + "*6=" + (m.Life * 6);
        E.text = m.EnemyCount + "*5=" + (m.EnemyCount * 5);
        // Weights are ring 2, fish 3, life 6 and enemy 5; for 4 rings, 2 fish, 1 life and 3
        // enemies the total is 8+6+6+15=35.
        Score.text = (m.Ring * 2 + m.Fish * 3 + m.Life * 6 + m.EnemyCount * 5).ToString();
        // Rings are added to RingSum on every Refresh call.
        m.RingSum += m.Ring;
    }
}
