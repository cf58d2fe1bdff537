/*
 * Runs the egg draw. Tries are stored in the EggNum preference, and a draw costs 15 bells from
 * RingSum or one ad. With enough bells and a try left, OnPlay takes both and draws at once.
 * Otherwise it opens SeeUI with an interstitial ad, and Update draws once Manager.isEnding turns
 * true. PlayEgg hands the chosen card to CardUI through Manager.Instance.card.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class EggUI:UIBase
{
    int Id;
    GameObject OnPlayBtn;
    Text Num;
    Text Message;
    int count;
    SeeUI see;
    protected override void OnAwake()
    {
        base.OnAwake();
        OnPlayBtn = bind.GetObj(0);
        Num = bind.GetUI<Text>(1);
        Message = bind.GetUI<Text>(0);
        PlayerPrefs.DeleteKey("Renovate");
    }
    protected override void OnStart()
    {
        base.OnStart();
        TriggerEvent.Get(OnPlayBtn).click += OnPlay;
        count = PlayerPrefs.GetInt("EggNum");
        restText();
   
    }
    private void OnPlay(GameObject obj,PointerEventData data)
   {
        Manager.Instance.loadInterstitialAd();
        // With fewer than 15 bells an ad screen opens, yet a try is still used up if any remain;
        // the draw comes when the ad ends.
        if (Manager.Instance.RingSum < 15)
        {
            Manager.Instance.ShowUI<SeeUI>("SeeUI",null);
            see = Manager.Instance. GetUI<SeeUI>("SeeUI");
            Message.text = "观看广告抽一次";
            see.type = advType.Inter;
            if (count <= 0)
            {
                return;
            }
            else
            {
                count--;
                PlayerPrefs.SetInt("EggNum", count);
                restText();
            }
        }
        else {
            // With 15 bells or more but no tries left, only the ad screen opens, and no bells or
            // tries are spent.
            if (count <= 0)
            {
                Manager.Instance.ShowUI<SeeUI>("SeeUI", null);
                see = Manager.Instance.GetUI<SeeUI>("SeeUI");
                see.type = advType.Inter;
                Message.text = "观看广告抽一次";
            }
            else {
                Message.text = "15个铃铛抽一次";
                count--;
                PlayerPrefs.SetInt("EggNum", count);
                Manager.Instance.RingSum -= 15;
                print(count+"ASDASDASD");
                restText();
                PlayEgg();
            }
        }
    }
    public void PlayEgg() {
        // A roll up to 50 uses the first range, 51 to 89 the second, and 90 to 99 the third. Any
        // other roll matches no branch, so Id keeps the previous draw.
        int i = Manager.Instance.RandomNum(0, 100);
        if (i <= 50)
        {
            Id = Manager.Instance.RandomNum(0, 1);
        }
        else if (i>50&&i<90)
        {
            Id = Manager.Instance.RandomNum(1, 4);
        }
        else if (i >= 90 && i <100)
        {
            Id = Manager.Instance.RandomNum(6, 8);
        }
        print(Id);
        print("抽一次" + Id);
        // Id indexes cardList.cardList directly, and CardUI.Refresh reads the card from
        // Manager.Instance.card.
        Manager.Instance.card = Manager.Instance.cardList.cardList[Id];
        print(Manager.Instance.cardList.cardList.Count);
        Manager.Instance.ShowUI<CardUI>("CardUI", null);
        
    }
    private void Update()
    {
        // The flag is checked every frame. Clearing it right after the draw means one ad ending
        // gives one draw.
        if (Manager.isEnding) {
            PlayEgg();
            Manager.isEnding = false;
        }

    }
    public void restText() {
        count = PlayerPrefs.GetInt("EggNum");
        print(count + "??????????");
        Num.text = Manager.Instance.appendString("剩余", Manager.Instance.appendString(count.ToString(), "次"));
        print(Manager.Instance.appendString("剩余", Manager.Instance.appendString(count.ToString(), "次")));
        // The ad text shows when either bells or tries run short, matching the two cases in OnPlay
        // that open SeeUI.
        if (Manager.Instance.RingSum<15||count<=0)
        {
            Message.text = "观看广告抽一次";
        }
        else
        {
            Message.text = "15个铃铛抽一次";
        }
        print(PlayerPrefs.GetInt("EggNum") + "??" + Manager.Instance.RingSum);
    }
}
