/*
 * Awake publishes the singleton, prepares the shared Manager's UI dictionary and canvas parent,
 * opens the start screen, hands the audio arrays to Manager and applies the saved mute and volume
 * settings; ShowMessage spawns a short-lived text popup under this object.
 */
using UnityEngine;
using System.Collections.Generic;
using Cinemachine;

public class UIManager : MonoBehaviour {
    //单例模式
    public static UIManager Instance;
    public Transform[] startSpawn;
    public Transform[] lvObjArr;
    //给每个游戏对象设置一个2D多边形边界
    public PolygonCollider2D[] pArr;

    public AudioClip[] clipArr;
    public AudioSource[] sourceArr;
    //触碰边界触发摄像机的边框器
    public CinemachineConfiner cin;
    // Use this for initialization
    /// <summary>
    /// 初始化
    /// 将UI字典进行初始化
    /// 将画布设置为UI的父对象
    /// 启动StarUI的面板
    /// 初始化音频
    /// </summary>
    void Awake () {
        Instance = this;
        //测试plugins
        AnyThinkAds.Demo.ATManager.loadToolsPlugins();

        // The dictionary and the canvas parent are both assigned before the first ShowUI call
        // below.
        Manager.Instance.uiDic = new Dictionary<string, UIBase>();
        Manager.Instance.pa = GameObject.FindGameObjectWithTag("Canvas").transform;
        Manager.Instance.ShowUI<StartUI>("StartUI");
        InitSource();
        //判断是否开启音频，如有有设置就之前的设置不开启
        if (Manager.Instance.IsMusic==false)
        {
            AudioListener.pause = true;
        }
    }
    /// <summary>
    /// 实现文本提示窗口
    /// </summary>
    /// <param name="message"></param>
    public void ShowMessage(string message)
    {
        GameObject obj = Instantiate(Resources.Load("UI/MessageUI")) as GameObject;
        // SetParent keeps the world position by default, so local position and scale are reset
        // afterwards to center the popup at unit scale.
        obj.transform.SetParent(transform);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;

        MessageUI mess = obj.AddComponent<MessageUI>();
        mess.Message = message;

        // The popup removes itself two seconds after it is spawned.
        Destroy(obj, 2);
    }
    /// <summary>
    /// 初始化音效
    /// </summary>
    private void InitSource()
    {
        //讲音频自动获取到Mnager中
        Manager.Instance.sourceArr = sourceArr;
        Manager.Instance.clipArr = clipArr;
        AudioListener.volume = Manager.Instance.volumeVlue;
    }
}
