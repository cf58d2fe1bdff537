using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Home screen. Wakes before the player starts: loads the cards, the saved pets (else the Pet
/// table) and the role, refreshes the daily egg tries and lists one PetItem per pet. Its start
/// button starts level 1 as GameControl's retry branch starts a level, with the pet chosen.
/// </summary>
public class StartUI : UIBase
{
    Manager m;

    protected override void OnAwake()
    {
        base.OnAwake();
        m = Manager.Instance;
        m.cardList = new CardList();
        m.petList = SaveManager.Instance.LoadData<PetList>(Manager.PetName);
        if (m.petList == null)
        {
            m.petList = new PetList();
        }
        string[] role = m.ReadTable(Manager.RoleName)[0];
        m.Refresh(new RoleData { Name = role[0], IdlePath = role[1], JumpPath = role[2], DownPath = role[3], WalkPathArr = role[4].Split(',') });
        m.isDay();
        foreach (PetData pet in m.petList.petList)
        {
            GameObject item = Instantiate(Resources.Load("UI/PetItem")) as GameObject;
            item.name = pet.Name;
            item.transform.SetParent(bind.GetObj(1).transform);
            item.transform.localScale = Vector3.one;
            item.GetComponent<PetItem>().Init(pet);
        }
        TriggerEvent.Get(bind.GetObj(0)).click += OnStart;
    }

    private void OnStart(GameObject obj, PointerEventData data)
    {
        m.ClickClip();
        m.LvNumber = 1;
        m.ShowUI<LoadUI>("LoadUI");
        m.CloseUI("StartUI");
        GameObject.FindGameObjectWithTag("Canvas").transform.Find("MainUI").localScale = Vector3.one;
        m.player.GetComponent<PlayerControl>().ShowPet();
    }
}
