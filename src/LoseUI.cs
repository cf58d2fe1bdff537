/*
 * Loss panel with a retry button and a return button, wired in OnStart. Retry sets Manager.isTry,
 * calls Reset and ClickClip, and loads scene index 1. Return calls Reset, hides the canvas's
 * MainUI by setting its scale to zero, loads scene 0 and then calls ClickClip.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
public class LoseUI:UIBase
{
    GameObject TryBtn;
    GameObject ReturnBtn;
    protected override void OnAwake()
    {
        base.OnAwake();
        ReturnBtn = bind.GetObj(1);
        TryBtn = bind.GetObj(0);
    }
    protected override void OnStart()
    {
        base.OnStart();
        TriggerEvent.Get(ReturnBtn).click += OnReturn;
        TriggerEvent.Get(TryBtn).click += OnTry;
    }

    private void OnTry(GameObject obj, PointerEventData data)
    {
        print("重玩本关");
        // Set before the reset and reload; LoadUI clears isTry when its fade-out ends.
        Manager.Instance.isTry = true;

        Manager.Instance.Reset();
        Manager.Instance.ClickClip();
        SceneManager.LoadScene(1);
    }

    private void OnReturn(GameObject obj, PointerEventData data)
    {
        OnClose();
        print("返回");
        Manager.Instance.ClickClip();
    }
    private void OnClose()
    {
        Manager.Instance.Reset();
        // Transform.Find returns null if the Canvas-tagged object has no child named MainUI, and
        // setting the scale then throws.
        GameObject.FindGameObjectWithTag("Canvas").transform.Find("MainUI").localScale = Vector3.zero;
        SceneManager.LoadScene(0);
    }

}
