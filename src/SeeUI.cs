using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Offers an ad: watch shows the interstitial or the rewarded video, by type; close leaves.
/// </summary>
public class SeeUI : UIBase
{
    public advType type;

    protected override void OnAwake()
    {
        base.OnAwake();
        TriggerEvent.Get(bind.GetObj(0)).click += OnWatch;
        TriggerEvent.Get(bind.GetObj(1)).click += OnClose;
    }

    private void OnWatch(GameObject obj, PointerEventData data)
    {
        Close();
        if (type == advType.Inter)
        {
            Manager.Instance.showInterstitialAd();
        }
        else
        {
            Manager.Instance.showVideo();
        }
    }

    private void OnClose(GameObject obj, PointerEventData data)
    {
        Close();
    }
}
