/*
 * Shows one pet entry: a colored block, a collected/required fragment counter and the pet's image,
 * and lets the player choose that pet. Init must store the PetData before Unity calls Start, since
 * Start reads its type and image path and then calls Refresh. Clicking an entry whose IsLock is
 * true makes it Manager's current pet; otherwise a brief 未解锁 message is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using AnyThinkAds.Api;
public class PetItem : MonoBehaviour
{
    //未解锁的时候为灰色的色块,解锁之后为绿色的色块
    Image bg;
    //解锁碎片的按钮
    GameObject btn;
    //记录要解锁的碎片数量的text
    Text num;
    //为了修改色块的颜色的颜色
    Color c;
    private PetData petData;
    private Manager m;
    petType type;
    void Start()
    {
        m = Manager.Instance;
        //为了修改色块的颜色,这是色块解锁后的颜色
        ColorUtility.TryParseHtmlString("#79FF98", out c);
        //获取色块
        bg = transform.Find("Btn").GetComponent<Image>();
        //设置监听
        btn = transform.Find("Text").gameObject;
        num = btn.GetComponent<Text>();
        btn.AddComponent<TriggerEvent>();
        TriggerEvent.Get(btn).click += OnBtn;
        type = petData.type;
        m.SetImg(GetComponent<Image>(), Manager.PetPath, m.appendString(petData.ImagPath, "0"));
        Refresh();
    }
    public void Init(PetData data)
    {
        petData = data;
        print(petData.Name);
    }
    public void Refresh()
    {
        //如果这个宠物是解锁的状态,就修改色块的颜色
        if (petData.IsLock)
        {
            // IsLock true is the unlocked state here: only then does the block take the parsed
            // green color.
            bg.color = c;
        }
        // Builds debrisNum/debris, so 3 and 10 give "3/10".
        num.text = m.appendString(m.appendString(petData.debrisNum.ToString(), "/"), petData.debris.ToString());

    }
    private void OnBtn(GameObject obj, UnityEngine.EventSystems.PointerEventData data)
    {
        //如果宠物的状态没有解锁
        if (!petData.IsLock)
        {
            // isPet false tells PlayerControl.ShowPet to hide the pet.
            Manager.Instance.isPet = false;
            m.ShowUI<MessageUI>("MessageUI", null);
            m.message = m.GetUI<MessageUI>("MessageUI");
            m.message.Message = "未解锁";
            m.message.show("未解锁");
            m.message.Close();
        }
        else
        {
            Manager.Instance.RefreshPet(petData);
            Manager.Instance.isPet = true;
            print("选择该宠物");
        }
    }
}
