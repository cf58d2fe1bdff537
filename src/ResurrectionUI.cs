using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Opens at zero lives. Watch shows the interstitial; when it has ended (Manager.isEnding) one life
/// comes back and play goes on. Give up fades in LoadUI, which opens LoseUI.
/// </summary>
public class ResurrectionUI : UIBase
{
    Manager m;

    protected override void OnAwake()
    {
        base.OnAwake();
        m = Manager.Instance;
        TriggerEvent.Get(bind.GetObj(0)).click += OnWatch;
        TriggerEvent.Get(bind.GetObj(1)).click += OnGiveUp;
    }

    private void Update()
    {
        if (Manager.isEnding)
        {
            Manager.isEnding = false;
            m.Life++;
            m.isStop = false;
            Close();
        }
    }

    private void OnWatch(GameObject obj, PointerEventData data)
    {
        m.ClickClip();
        m.showInterstitialAd();
    }

    private void OnGiveUp(GameObject obj, PointerEventData data)
    {
        m.ClickClip();
        m.islose = true;
        m.ShowUI<LoadUI>("LoadUI");
        Close();
    }
}
