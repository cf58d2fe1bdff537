/*
 * Shop item panel. The buy button takes price bells from Manager.RingSum, or shows a short
 * MessageUI when bells are short. The watch button loads a video ad and opens SeeUI set to the
 * video type. price is set in OnStart from the type chosen in the inspector.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class ItemUI : UIBase
{
    private GameObject ringBuyBtn;
    private GameObject SeeBtn;
    Manager m;
    public ItemType type;
    int price;
    bool isOnce;
    SeeUI seeui;
    protected override void OnAwake()
    {
        base.OnAwake();
        ringBuyBtn = bind.GetObj(0);
        SeeBtn = bind.GetObj(1);
        m = Manager.Instance;
        TriggerEvent.Get(ringBuyBtn).click += OnBuy;
        TriggerEvent.Get(SeeBtn).click += OnSee;

    }
    protected override void OnStart()
    {
        base.OnStart();
        // Types 1 to 4 give prices 88, 30, 1888 and -10. Any other type leaves price at 0.
        switch (type)
        {
            case ItemType.type1:
                price = 88;
                isOnce = false;               
                break;
            case ItemType.type2:
                price = 30;
                isOnce = false;                
                break;
            case ItemType.type3:
                price = 1888;
                isOnce = true;
                break;
            case ItemType.type4:
                // A negative price always passes the check in OnBuy, and RingSum -= -10 adds 10
                // bells.
                price = -10;
                isOnce = false;
                break;
            default:
                break;
        }

    }
    private void OnSee(GameObject obj,PointerEventData data)
    {
        print( "观看按钮");
        m.loadVideo();
        m.ShowUI<SeeUI>("SeeUI");
        seeui = m.GetUI<SeeUI>("SeeUI");
        seeui.type = advType.Vidoe;
    }
    private void OnBuy(GameObject obj, PointerEventData data)
    {
        print( "购买按钮");
        // When bells are short, RingSum stays the same. MessageUI.Close sets the popup to close
        // itself after 0.5 seconds.
        if (m.RingSum<price)
        {
            print("金币不足");
            m.ShowUI<MessageUI>("MessageUI");
            m.message = m.GetUI<MessageUI>("MessageUI");
            m.message.Message = "金币不足";
            m.message.show("金币不足");
            m.message.Close();
            return;
        }
        m.RingSum -= price;
    }
}
