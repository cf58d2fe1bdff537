/*
 * Shows the card stored in Manager.Instance.card and lets the player keep it or sell it. Refresh
 * uses the card Id to pick the stock it counts: Ids up to 5 use that pet's debris count, 6 uses
 * the FoodCount preference and 7 uses MedicineCount. Keeping a card adds one to that count and
 * saves it. Selling adds SellPrice to RingSum. Both buttons close the panel and refresh TopUI,
 * which Refresh also calls, so OnStart must have found top first.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class CardUI : UIBase
{
    GameObject addBtn;
    GameObject sellBtn;
    Text Count;
    Image icon;
    CardData card;
    int Num;
    Manager m;
    PetData p;
    TopUI top;
    cardType ct;
    protected override void OnAwake()
    {
        base.OnAwake();
        addBtn = bind.GetObj(0);
        sellBtn = bind.GetObj(1);
        Count = bind.GetUI<Text>(1);
        icon = bind.GetUI<Image>(0);
        TriggerEvent.Get(addBtn).click += OnAddBtn;
        TriggerEvent.Get(sellBtn).click += OnsellBtn;
        m = Manager.Instance;
        p = new PetData();
    }
    protected override void OnStart()
    {
        base.OnStart();
        top = GameObject.FindGameObjectWithTag("Canvas").GetComponentInChildren<TopUI>();
    }
    protected override void Refresh()
    {
        base.Refresh();
        card = Manager.Instance.card;
        // Card Ids 0 to 5 also serve as indexes into petList.petList. An Id above 7 matches no
        // branch, so Num and ct keep the values from the previous card.
        if (card.Id <= 5)
        {
            p = m.petList.petList[card.Id];
            Num = p.debrisNum;
            ct = cardType.Pet;
        }
        else if (card.Id == 6)
        {
            Num = PlayerPrefs.GetInt("FoodCount");
            ct = cardType.Food;
        }
        else if (card.Id == 7)
        {
            ct = cardType.Medicine;
            Num = PlayerPrefs.GetInt("MedicineCount");
        }
        print(Num);
        print(Count.name);
        Count.text = Num.ToString();
        m.SetImg(icon, Manager.PetPath, card.ImagPath);
        top.refresh();


    }
    private void OnAddBtn(GameObject obj, PointerEventData data)
    {
        print("添加卡片");
        // Num holds the stored count loaded in Refresh, so 3 pieces of debris become 4 and that
        // value is written back.
        Num++;
        switch (ct)
        {
            case cardType.Pet:
                p.debrisNum = Num;
                m.petList.petList[p.Id] = p;
                m.petList.Save();
                break;
            case cardType.Medicine:
                PlayerPrefs.SetInt("MedicineCount", Num);
                break;
            case cardType.Food:
                PlayerPrefs.SetInt("FoodCount", Num);
                break;
            default:
                break;
        }
        m.CloseUI("CardUI");
        top.refresh();

    }
    private void OnsellBtn(GameObject obj, PointerEventData data)
    {
        print("卖掉卡片");
        // Only bells change here; the stored count of the card's stock stays as it is.
        m.RingSum += card.SellPrice;
        m.CloseUI("CardUI");
        top.refresh();

    }

}
