/*
 * Holds the shared state of one platformer run in a singleton created on first use: the selected
 * level, the life, fish and ring counters, audio, sprite lookup, a name-keyed registry of UI
 * panels, and the ad SDK calls with their listeners. Setting LvNumber calls updateLv, which looks
 * up the spawn point, the level root and the camera bounding shape at one index in UIManager's
 * arrays and moves the player there. The counter setters refresh their bound widgets, so player,
 * lifeUI, fishUI, RingCount and uiDic must be assigned before they are used. ShowScore computes
 * the end-of-level score and Reset restores the per-run counters. initSDK starts the ad SDK and
 * then requests a rewarded video and an interstitial.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

using AnyThinkAds.Api;
using AnyThinkAds.Demo;
using AnyThinkAds.ThirdParty.MiniJSON;
using System;
public class Manager
{
    private static Manager instance;
    /// <summary>
    /// The instance is built lazily on the first read. Manager is a plain class, not a
    /// MonoBehaviour, so the static instance lives on across scene loads.
    /// </summary>
    public static Manager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Manager();
            }
            return instance;
        }
    }
    public float _maxX;

    public bool isStop = true;

    public bool isS;
    public bool islose;
    //是否死掉
    public bool isDie;

    private bool isWin;
    public bool IsMusic
    {
        get
        {
            return isMusic;
        }
        set
        {
            isMusic = value;
        }
    }
    public GameObject player;
    public bool isTry;
    public bool isMaxH;

    private bool isMusic = true;
    public bool isSound = true;
    public float volumeVlue = 1;
    public float IsLoadSpeed = 5;
    public Vector3 scalePlayer = new Vector3(0.703f, 0.703f, 0.703f);
    /// <summary>
    /// The setter opens or closes the "WinUI" panel before it stores the flag. updateLv and Reset
    /// write isWin directly, so they clear the flag without closing the panel.
    /// </summary>
    public bool IsWin
    {
        get
        {
            return isWin;
        }
        set
        {
            if (!value)
            {
                Instance.CloseUI("WinUI");
            }
            else
            {
                Instance.ShowUI<WinUI>("WinUI", (object)null);
            }

            isWin = value;
        }
    }
    public bool isBGMove_L;
    public bool isBGMove_R;
    public bool isBGMove_UD;

    public bool isJump;
    public bool isDown;

    public bool isEnemy;
    public Enemy enemy;

    public Vector2 SpawnPoints;
    public Transform spawn;
    public float lv_x;

    public Transform lvObj;
    private int lvNumber;
    public int LvNumber
    {
        get
        {
            return lvNumber;
        }

        // The enum value is lvNumber - 1, so LvNumber 3 gives (LvType)2. The value is also
        // persisted to "LvNum" inside updateLvObj.
        set
        {
            lvNumber = value;
            type = (LvType)(lvNumber - 1);
            updateLv();
        }
    }

    private float Score;
    public int EnemyCount;
    public bool isOnce;
    public PolygonCollider2D pcoll;
    public bool isEnd;
    public bool isKey;

    private int life = 3;
    public int Life
    {
        get
        {
            return life;
        }

        // There is no range check, so the stored value can go below zero. lifeUI must be assigned
        // before the first assignment.
        set
        {
            life = value;
            lifeUI.rf();
        }
    }
    private int fish;
    public int Fish
    {
        get
        {
            return fish;
        }

        // fishUI.rf runs on every assignment, so fishUI must be assigned first.
        set
        {
            fish = value;
            fishUI.rf();
        }
    }
    private int ring;
    public int Ring
    {
        get
        {
            return ring;
        }

        // Every assignment rewrites the label and plays clip 1 on source 1, including assignments
        // that lower the count.
        set
        {
            ring = value;
            RingCount.text = ring.ToString();
            PlaySource(1, 1);
        }
    }

    /// <summary>
    /// Reads always come from the persisted "RingSum" key, which is 0 when the key is missing. The
    /// setter writes both the ringSum field and PlayerPrefs.
    /// </summary>
    public int RingSum
    {
        get
        {
            return PlayerPrefs.GetInt("RingSum");
        }

        set
        {
            ringSum = value;

            PlayerPrefs.SetInt("RingSum", ringSum);
        }
    }//金币总额

    public LifeUI lifeUI;
    public FishUI fishUI;
    public Text RingCount;
    public WinUI win;
    private LvType type;
    public AudioClip[] clipArr;
    public AudioSource[] sourceArr;
    public Attack attack;
    private int ringSum;

    public Sprite[] pWalkArr;
    public Sprite[] petWalkArr;
    public Sprite[] JumpImg;
    public Sprite[] DownImg;
    public Sprite[] IdleImg;
    public Sprite[] petImgArr;

    StringBuilder bs = new StringBuilder();
    public bool isPet;
    public petType pType;
    public static string RolePath = "Player/";
    public static string PetPath = "Pets/";
    public static string RoleName = "Role";
    public static string PetName = "Pet";
    public static string CardName = "Card";
    // 当前角色和宝可梦
    #region 道闯
    public PetList petList;
    public CardList cardList;
    public int MedicineCount;
    public int FoodCount;
    public RoleData Role = new RoleData();
    public PetData pet = new PetData();
    public CardData card = new CardData();


    #endregion


    #region
    public void reduce()
    {
        Debug.Log("减少");
    }
    public void Add()
    {
        Debug.Log("增加");
    }
    /// <summary>
    /// Lv1 to Lv8 select level indexes 0 to 7. Any other value activates no level, and the lvObj
    /// that was already assigned is the one moved to the origin.
    /// </summary>
    public void updateLv()
    {

        switch (type)
        {
            case LvType.Lv1:
                updateLvObj(0);
                break;
            case LvType.Lv2:
                updateLvObj(1);
                break;
            case LvType.Lv3:
                updateLvObj(2);
                break;
            case LvType.Lv4:
                updateLvObj(3);
                break;
            case LvType.Lv5:
                updateLvObj(4);
                break;
            case LvType.Lv6:
                updateLvObj(5);
                break;
            case LvType.Lv7:
                updateLvObj(6);
                break;
            case LvType.Lv8:
                updateLvObj(7);
                break;
            default:
                break;
        }
        lvObj.transform.position = Vector2.zero;

        // The backing field is cleared here, not IsWin, so an open WinUI panel stays open.
        isWin = false;
        Debug.Log(type);
    }

    /// <summary>
    /// Spawn, level root and bounding shape all come from the same index in UIManager.Instance's
    /// arrays. Those arrays must share one order and hold at least num + 1 entries. The previous
    /// level root is not deactivated here.
    /// </summary>
    private void updateLvObj(int num)
    {
        Debug.Log("::::");
        PlayerPrefs.SetInt("LvNum", LvNumber);
        spawn = UIManager.Instance.startSpawn[num];
        SpawnPoints = spawn.position;
        lvObj = UIManager.Instance.lvObjArr[num];
        UIManager.Instance.cin.m_BoundingShape2D = UIManager.Instance.pArr[num];
        lvObj.gameObject.SetActive(true);
        // The camera is reset to z = -10, which keeps it behind sprites placed at z = 0.
        Camera.main.transform.position = new Vector3(0, 0, -10);

        player.transform.position = spawn.position;
    }
    private void isScore()
    {

    }
    /// <summary>
    /// Each label is count, then "*N=", then the product. For example, 4 rings show as "4*2=8".
    /// The score is rings*2 + fish*3 + lives*6 + enemies*5, so 10 rings, 4 fish, 3
    /// lives and 2 enemies give 20 + 12 + 18 + 10 = 60.
    /// </summary>
    public void ShowScore(Text ringNum, Text fishNum,Text lifeNum, Text enemeyNum, Text ScoreNum)
    {
        // Each label shows the count, "*N=" and the product. For example, 5 fish show as "5*3=15".
        ringNum.text = ring + "*2="+(ring*2);
        fishNum.text = fish+ "*3=" + (fish * 3);
        lifeNum.text = life + "*6=" + (life * 6);
        enemeyNum.text = EnemyCount+ "*5=" + (EnemyCount * 5);
        Score = ring * 2+fish*3+life*6+ EnemyCount * 5;
        ScoreNum.text = Score.ToString();
    }//显示结算界面
    /// <summary>
    /// Writes the backing fields directly, so the setter side effects, such as the ring sound, do
    /// not fire. The widgets are then reset and redrawn by hand. isWin is cleared without closing
    /// WinUI.
    /// </summary>
    public void Reset()
    {
        fish = 0;
        life = 3;
        ring = 0;
        EnemyCount = 0;
        isWin = false;
        islose = false;
        fishUI.rest();
        lifeUI.rest();
        fishUI.rf();
        lifeUI.rf();
        RingCount.text = ring.ToString();
    }//初始化
    #endregion
    /// <summary>
    /// Uses the same source as the ring sound, so a click cuts off a ring sound and a ring cuts off
    /// a click.
    /// </summary>
    public void ClickClip()
    {
        PlaySource(1, 0);
    }
    /// <summary>
    /// The indexes are not checked, so a value outside sourceArr or clipArr throws
    /// IndexOutOfRangeException. Assigning a clip and calling Play restarts the source from the
    /// beginning.
    /// </summary>
    public void PlaySource(int SourceIndex, int Clipindex)
    {
        AudioSource s = sourceArr[SourceIndex];
        s.clip = null;
        s.clip = clipArr[Clipindex];
        s.Play();
    }
    /// <summary>
    /// 读表
    /// </summary>
    /// <param name="Name"></param>
    /// <returns></returns>
    public List<string[]> ReadTable(string Name)
    {
        // Reads the TextAsset at "Configs/" + Name. If that asset is missing, textAsset is null
        // and reading .text throws NullReferenceException.
        List<string[]> mylist = new List<string[]>();
        TextAsset textAsset = Resources.Load<TextAsset>("Configs/" + Name);
        string[] strArr = textAsset.text.Split('\n');
        Debug.Log(textAsset);
        // Starting at 2 skips the first two lines, which are header rows. TrimEnd removes a
        // trailing '\r' from CRLF files and makes whitespace-only lines empty, so they are
        // skipped.
        for (int i = 2; i < strArr.Length; i++)
        {
            strArr[i] = strArr[i].TrimEnd();
            if (strArr[i] == string.Empty)
                continue;
            // Fields are split on tabs without a column count check. For example, the line
            // "1\tCat\r" yields {"1", "Cat"}.
            string[] strRole = strArr[i].Split('\t');
            mylist.Add(strRole);
        }
        return mylist;
    }
    /// <summary>
    /// img图片
    /// </summary>
    /// <param name="img"></param>
    /// <param name="a"></param>
    /// <param name="b"></param>
    public void SetImg(Image img, string a, string b)
    {
        // The path is a plain concatenation, so ("Player/", "idle") loads "Player/idle".
        // Resources.Load returns null when nothing matches, and the Image then gets a null sprite.
        string path = appendString(a, b);
        img.sprite = Resources.Load<Sprite>(path);
    }
    public Sprite SetImg( string a, string b)
    {
        string path = appendString(a, b);
        return Resources.Load<Sprite>(path);
    }
    /// <summary>
    /// Replaces bs with a new builder on every call, so the shared field never holds text from an
    /// earlier call.
    /// </summary>
    public string appendString(string a, string b)
    {
        bs = new StringBuilder();
        bs.Append(a).Append(b);
        return bs.ToString();
    }
    /// <summary>
    /// The walk array is sized to Role.WalkPathArr, while jump, idle and down get one frame each,
    /// all loaded under RolePath. For example, WalkPathArr {"w1", "w2"} loads "Player/w1" and
    /// "Player/w2". Missing frames become null entries.
    /// </summary>
    public void Refresh( RoleData R)
    {
        Role = R;
        Debug.Log(Role.Name);
        pWalkArr = new Sprite[Role.WalkPathArr.Length];
        JumpImg = new Sprite[1];
        IdleImg = new Sprite[1];
        DownImg = new Sprite[1];
        for (int i = 0; i < Role.WalkPathArr.Length; i++)
        {
            pWalkArr[i] = SetImg(RolePath, Role.WalkPathArr[i]);
        }
        JumpImg[0] = SetImg(RolePath, Role.JumpPath);
        IdleImg[0] = SetImg(RolePath, Role.IdlePath);
        DownImg[0] = SetImg(RolePath, Role.DownPath);
    }
    public void RefreshPet( PetData p)
    {
        pet = p;
        // Always exactly ten frames, named ImagPath plus a digit. For example, ImagPath "cat"
        // loads "Pets/cat0" through "Pets/cat9".
        petImgArr = new Sprite[10];
        for (int i = 0; i < petImgArr.Length; i++)
        {
            petImgArr[i] = SetImg(PetPath, appendString(pet.ImagPath, i + ""));
        }
    }
    /// <summary>
    /// 随机数
    /// </summary>
    /// <param name="_min"></param>
    /// <param name="_max"></param>
    /// <returns></returns>
    public int RandomNum(int _min, int _max)
    {
        // The integer overload of Random.Range excludes _max, so RandomNum(0, 3) returns 0, 1 or
        // 2. When _min equals _max it returns _min.
        return UnityEngine.Random.Range(_min, _max);
    }
    /// <summary>
    /// UI 界面
    /// </summary>
    public Dictionary<string, UIBase> uiDic;
    public void CloseAllUI()
    {
        // Panels are closed but stay registered, so a later ShowUI calls Show on them instead of
        // instantiating again.
        foreach (KeyValuePair<string, UIBase> kv in uiDic)
        {
            kv.Value.Close();
        }
    }
    //1. 显示 界面打开 有就显示  没有就创建
    public void ShowUI<T>(string uiName, object obj = null) where T : UIBase
    {
        // A registered name is reused whatever T is passed. A new panel is instantiated from "UI/"
        // + uiName under the pa field, registered, and not passed to Show.
        if (uiDic.ContainsKey(uiName))
        {
            UIBase ui = uiDic[uiName];
            ui.Show();
        }
        else
        { //不显示则创建
            GameObject prefab = GameObject.Instantiate(Resources.Load("UI/" + uiName)) as GameObject;
            prefab.transform.SetParent(pa);
            prefab.transform.localPosition = Vector3.zero;
            prefab.transform.localScale = Vector3.one;
            UIBase uIBase = prefab.AddComponent<T>();
            uiDic.Add(uiName, uIBase);
        }
    }
    /// <summary>
    /// Same flow as the overload above, except that the new panel is parented to the given
    /// transform rather than the pa field.
    /// </summary>
    public void ShowUI<T>(string uiName,Transform pa) where T : UIBase
    {
        if (uiDic.ContainsKey(uiName))
        {
            UIBase ui = uiDic[uiName];
            ui.Show();
        }
        else
        { //不显示则创建
            GameObject prefab = GameObject.Instantiate(Resources.Load("UI/" + uiName)) as GameObject;
            prefab.transform.SetParent(pa);
            prefab.transform.localPosition = Vector3.zero;
            prefab.transform.localScale = Vector3.one;
            UIBase uIBase = prefab.AddComponent<T>();
            uiDic.Add(uiName, uIBase);
        }
    }

    public Transform pa;

    //隐藏界面
    public void CloseUI(string uiName)
    {
        // Names that were never registered are ignored.
        if (uiDic.ContainsKey(uiName))
        {
            uiDic[uiName].Close();
        }
    }

    /// <summary>
    /// Looks up T on the registered panel's GameObject. It returns null when the name is unknown or
    /// when that object has no T component.
    /// </summary>
    public T GetUI<T>(string uiName) where T : UIBase
    {
        if (uiDic.ContainsKey(uiName))
        {
            return uiDic[uiName].GetComponent<T>();
        }
        return null;
    }
    /// <summary>
    /// Sets the channel, the custom map and debug logging before initSDK. The two ad loads are
    /// issued right away rather than from InitListener.initSuccess.
    /// </summary>
    public void initSDK()
    {
        Debug.Log("Developer Version of the runtime: " + Application.unityVersion);
        Debug.Log("Developer init sdk");
        Debug.Log(" Developer Screen size : {" + Screen.width + ", " + Screen.height + "}");


        ATSDKAPI.setChannel("unity3d_test_channel");
        Dictionary<string, string> customMap = new Dictionary<string, string>();
        customMap.Add("unity3d_data", "test_data");

        ATSDKAPI.initCustomMap(customMap);

        ATSDKAPI.setLogDebug(true);


        //Init the sdk 
        //Note: replace YOUR_APPID and YOUR_APPKEY with your own Appid 、 AppKey 
        ATSDKAPI.initSDK("YOUR_APPID", "YOUR_APPKEY", new InitListener());

        loadVideo();
        loadInterstitialAd();

    }

    /// <summary>
    /// The per-network consent values are registered first, so they are in place when the consent
    /// dialog opens.
    /// </summary>
    public void showGDPRAuth()
    {
        Debug.Log("Developer showGDPRAuth");
        addNetworkGDPR();
        ATSDKAPI.showGDPRAuth();
    }

    /// <summary>
    /// Each dictionary goes to addNetworkGDPRInfo under an integer key. Both the keys and the
    /// string values are passed exactly as written.
    /// </summary>
    private void addNetworkGDPR()
    {
        Debug.Log("Developer addNetworkGDPR");
        Dictionary<string, object> applovinNet = new Dictionary<string, object>();
        applovinNet.Add("ConsentStaus", "true");
        ATSDKAPI.addNetworkGDPRInfo(2, applovinNet);

        Dictionary<string, object> facebookNet = new Dictionary<string, object>();
        facebookNet.Add("GDPRAvailable", "true");
        facebookNet.Add("GDPRScope", "1");
        ATSDKAPI.addNetworkGDPRInfo(3, facebookNet);

        Dictionary<string, object> hyperNet = new Dictionary<string, object>();
        hyperNet.Add("ConsentString", string.Empty);
        hyperNet.Add("GDPRScope", "true");
        ATSDKAPI.addNetworkGDPRInfo(4, hyperNet);

        Dictionary<string, object> ironNet = new Dictionary<string, object>();
        ironNet.Add("HasUserConstent", "true");
        ATSDKAPI.addNetworkGDPRInfo(5, ironNet);

        Dictionary<string, object> MtgNet = new Dictionary<string, object>();
        MtgNet.Add("GDPRAvailable", "1");
        ATSDKAPI.addNetworkGDPRInfo(6, MtgNet);

        Dictionary<string, object> oneTagNet = new Dictionary<string, object>();
        oneTagNet.Add("Consent", "true");
        ATSDKAPI.addNetworkGDPRInfo(7, oneTagNet);

        Dictionary<string, object> toNet = new Dictionary<string, object>();
        toNet.Add("restrictData", "true");
        ATSDKAPI.addNetworkGDPRInfo(9, toNet);

        Dictionary<string, object> unityNet = new Dictionary<string, object>();
        unityNet.Add("userConsent", "1");
        unityNet.Add("subjectGDPR", "true");
        ATSDKAPI.addNetworkGDPRInfo(10, unityNet);

        Dictionary<string, object> vungleNet = new Dictionary<string, object>();
        vungleNet.Add("Consent", "true");
        ATSDKAPI.addNetworkGDPRInfo(11, vungleNet);

        Dictionary<string, object> yeahmobiNet = new Dictionary<string, object>();
        yeahmobiNet.Add("GDPRConsent", "true");
        ATSDKAPI.addNetworkGDPRInfo(12, yeahmobiNet);

        Dictionary<string, object> mMediaNet = new Dictionary<string, object>();
        mMediaNet.Add("Consent", "true");
        ATSDKAPI.addNetworkGDPRInfo(13, mMediaNet);

        Dictionary<string, object> inmobiNet = new Dictionary<string, object>();
        inmobiNet.Add("GDPRConstentString", "1");
        inmobiNet.Add("GDPRRequired", "true");
        ATSDKAPI.addNetworkGDPRInfo(14, inmobiNet);
    }

    /// <summary>
    /// The placement id and the listener are static, so every Manager shares them. isEnding turns
    /// true when an interstitial video finishes, and nothing in this class sets it back.
    /// </summary>
    static string mPlacementId_interstitial_all = "YOUR_INTERSTITIAL_PLACEMENT_ID";
    static InterstitalCallback callback;
    public static bool isEnding;
    public void loadInterstitialAd()
    {
        // The null check registers the listener only once, so repeated loads do not stack
        // listeners. The custom map is sent with every load.
        if (callback == null)
        {
            callback = new InterstitalCallback();
            ATInterstitialAd.Instance.setListener(callback);
        }
        Dictionary<string, string> customMap = new Dictionary<string, string>();
        customMap.Add("age", "22");
        customMap.Add("sex", "lady");
        customMap.Add("interstitial", "3");

        ATInterstitialAd.Instance.loadInterstitialAd(mPlacementId_interstitial_all, customMap);
    }

    public void showInterstitialAd()
    {
        ATInterstitialAd.Instance.showInterstitialAd(mPlacementId_interstitial_all);
    }

    /// <summary>
    /// Only logs whether an interstitial is ready. Callers get no return value.
    /// </summary>
    public void isReadInterstitial()
    {
        bool b = ATInterstitialAd.Instance.hasInterstitialAdReady(mPlacementId_interstitial_all);
        Debug.Log("Developer isReady video...." + b);
    }
    /// <summary>
    /// Every callback only logs, except the end-of-video callback, which also sets isEnding.
    /// </summary>
    private class InterstitalCallback : ATInterstitialAdListener
    {
        string str;
        public void onInterstitialAdClick(string unitId)
        {
            Debug.Log("Developer callback onInterstitialAdClick :" + unitId);
        }

        public void onInterstitialAdClose(string unitId)
        {
            Debug.Log("Developer callback onInterstitialAdClose :" + unitId);
        }

        public void onInterstitialAdEndPlayingVideo(string unitId)
        {
            Debug.Log("Developer callback onInterstitialAdEndPlayingVideo :" + unitId);
            isEnding = true;
        }

        public void onInterstitialAdFailedToPlayVideo(string unitId, string code, string message)
        {
            Debug.Log("Developer callback onInterstitialAdFailedToPlayVideo :" + unitId + "--code:" + code + "--msg:" + message);
        }

        public void onInterstitialAdLoad(string unitId)
        {
            Debug.Log("Developer callback onInterstitialAdLoad :" + unitId);
        }

        public void onInterstitialAdLoadFail(string unitId, string code, string message)
        {
            Debug.Log("Developer callback onInterstitialAdLoadFail :" + unitId + "--code:" + code + "--msg:" + message);
        }

        public void onInterstitialAdShow(string unitId)
        {
            Debug.Log("Developer callback onInterstitialAdShow :" + unitId);
        }

        public void onInterstitialAdStartPlayingVideo(string unitId)
        {
            Debug.Log("Developer callback onInterstitialAdStartPlayingVideo :" + unitId);
        }

        public void onInterstitialAdFailedToShow(string unitId)
        {
            Debug.Log("Developer callback onInterstitialAdFailedToShow :" + unitId);
        }
    }


    /// <summary>
    /// Success and failure are only logged, and no other code waits on them.
    /// </summary>
    private class InitListener : ATSDKInitListener
    {
        public InitListener()
        {
        }
        public void initSuccess()
        {
            Debug.Log("Developer Develop callback SDK initSuccess");

        }
        public void initFail(string msg)
        {
            Debug.Log("Developer callback SDK initFail:" + msg);
        }
    }


    static string mPlacementId_rewardvideo_all = "YOUR_REWARDED_VIDEO_PLACEMENT_ID";
    static ATCallbackListener callbackListener;
    public void loadVideo()
    {
        // The first call creates the listener, registers it and attaches the per-network settings
        // from addsetting. Later calls only issue a new load.
        if (callbackListener == null)
        {
            callbackListener = new ATCallbackListener();
            Debug.Log("Developer init video....unitid:" + mPlacementId_rewardvideo_all);
            ATRewardedVideo.Instance.setListener(callbackListener);

            ATRewardedVideo.Instance.addsetting(mPlacementId_rewardvideo_all, addsetting());
        }
        Dictionary<string, string> customMap = new Dictionary<string, string>();
        customMap.Add("age", "22");
        customMap.Add("sex", "lady");
        customMap.Add("rv", "1");
        ATRewardedVideo.Instance.loadVideoAd(mPlacementId_rewardvideo_all, customMap);
    }

    public void showVideo()
    {
        Debug.Log("Developer show video....");
        ATRewardedVideo.Instance.showAd(mPlacementId_rewardvideo_all);
    }

    /// <summary>
    /// Only logs readiness and returns nothing, so callers cannot branch on it.
    /// </summary>
    public void isReady()
    {
        bool b = ATRewardedVideo.Instance.hasAdReady(mPlacementId_rewardvideo_all);
        Debug.Log("Developer isReady video...." + b);
    }

    public void cleanad()
    {
        Debug.Log("Developer cleanad ....");
        ATRewardedVideo.Instance.cleanAd(mPlacementId_rewardvideo_all);
    }

    /// <summary>
    /// Every callback only logs. onReward and onRewardedVideoAdPlayClosed grant nothing, so any
    /// reward must come from elsewhere.
    /// </summary>
    private class ATCallbackListener : ATRewardedVideoListener
    {
        public ATCallbackListener()
        {

        }

        public void onRewardedVideoAdLoaded(string unitId)
        {
            Debug.Log("Developer onRewardedVideoAdLoaded------");
        }

        public void onRewardedVideoAdLoadFail(string unitId, string code, string message)
        {
            Debug.Log("Developer onRewardedVideoAdLoadFail------:code" + code + "--message:" + message);
        }

        public void onRewardedVideoAdPlayStart(string unitId)
        {
            Debug.Log("Developer onRewardedVideoAdPlayStart------");

        }

        public void onRewardedVideoAdPlayEnd(string unitId)
        {
            Debug.Log("Developer onRewardedVideoAdPlayEnd------");
        }

        public void onRewardedVideoAdPlayFail(string unitId, string code, string message)
        {
            Debug.Log("Developer onRewardedVideoAdPlayFail------code:" + code + "---message:" + message);
        }

        public void onRewardedVideoAdPlayClosed(string unitId, bool isReward)
        {
            Debug.Log("Developer onRewardedVideoAdPlayClosed------isReward:" + isReward);
        }

        public void onRewardedVideoAdPlayClicked(string unitId)
        {
            Debug.Log("Developer onRewardVideoAdPlayClicked------");
        }

        public void onReward(string unitId)
        {
            Debug.Log("Developer onReward------");
        }
    }

    /// <summary>
    /// Keys are network numbers turned into strings, so 2 + string.Empty gives "2". Each value is a
    /// JSON string, and the empty dictionaries serialize to "{}". The keys are all distinct, which
    /// matters because Dictionary.Add throws ArgumentException on a duplicate.
    /// </summary>
    private Dictionary<string, object> addsetting()
    {
        Dictionary<string, object> settings = new Dictionary<string, object>();
        Dictionary<string, object> admobSetting = new Dictionary<string, object>();
        settings.Add(2 + string.Empty, Json.Serialize(admobSetting));
        Dictionary<string, object> ironSetting = new Dictionary<string, object>();
        settings.Add(6 + string.Empty, Json.Serialize(ironSetting));
        Dictionary<string, object> vungleSetting = new Dictionary<string, object>();
        settings.Add(5 + string.Empty, Json.Serialize(vungleSetting));
        Dictionary<string, object> mintegralSetting = new Dictionary<string, object>();
        settings.Add(4 + string.Empty, Json.Serialize(mintegralSetting));
        Dictionary<string, object> fbSetting = new Dictionary<string, object>();
        settings.Add(3 + string.Empty, Json.Serialize(fbSetting));
        Dictionary<string, object> otSetting = new Dictionary<string, object>();
        settings.Add(7 + string.Empty, Json.Serialize(otSetting));
        Dictionary<string, object> huSetting = new Dictionary<string, object>();
        settings.Add(9 + string.Empty, Json.Serialize(huSetting));
        Dictionary<string, object> adColonySetting = new Dictionary<string, object>();
        settings.Add(10 + string.Empty, Json.Serialize(adColonySetting));
        Dictionary<string, object> maxSetting = new Dictionary<string, object>();
        settings.Add(11 + string.Empty, Json.Serialize(maxSetting));
        Dictionary<string, object> unitySetting = new Dictionary<string, object>();
        settings.Add(12 + string.Empty, Json.Serialize(unitySetting));

        // The key "13" entry serializes to
        // {"orientation":1,"isSoundEnable":true,"isBackButtonImmediatelyEnable":false}.
        Dictionary<string, object> klevinNetwork = new Dictionary<string, object>();
        klevinNetwork.Add("orientation", 1);

        klevinNetwork.Add("isSoundEnable", true);
        klevinNetwork.Add("isBackButtonImmediatelyEnable", false);
        settings.Add(13 + string.Empty, Json.Serialize(klevinNetwork));

        Dictionary<string, object> mintegralRvNetwork = new Dictionary<string, object>();
        mintegralRvNetwork.Add("enableConfirmationDialog", false);
        //Optional，default false
        mintegralRvNetwork.Add("enableResultsDialog", false);


        settings.Add(14 + string.Empty, Json.Serialize(mintegralRvNetwork));

        Dictionary<string, object> gdtNetwork = new Dictionary<string, object>();
        gdtNetwork.Add("requirePermission", true); // 是否需要在线下载安装应用
        gdtNetwork.Add("orientation", 1); // 视频落地页方向 Video landing page direction。2是竖屏，1是横屏，0不设置
        gdtNetwork.Add("supportDeepLink", true);

        gdtNetwork.Add("rewardName", "金币");
        gdtNetwork.Add("rewardCount", 1);
        settings.Add(15 + string.Empty, Json.Serialize(gdtNetwork));

        return settings;
    }



    public System.DateTime timer;
   
    /// <summary>
    /// Resets "EggNum" to 5 at most once per period and returns whether it did.
    /// PlayerPrefs.GetString yields an empty string for a missing key, so the first run always
    /// resets and stores today as "yyyy-MM-dd".
    /// </summary>
    public bool isDay()
    {
        Debug.Log(TimeTool.GetNowTime());
        if (PlayerPrefs.GetString("Renovate") == string.Empty)
        {
            PlayerPrefs.SetInt("EggNum",5);
            string nowTime = System.DateTime.Now.ToString("yyyy-MM-dd");
            PlayerPrefs.SetString("Renovate", nowTime);
            Debug.Log("还没有更新的时间"+ nowTime);
            return true;
        }
        else
        {
            Debug.Log(PlayerPrefs.GetString("Renovate"));
            // The stored value has no time part, so it parses to midnight of the saved day.
            // TimeTool.GetLeadTime between now and that value below 1 returns false and leaves
            // EggNum alone.
            timer = System.DateTime.Parse(PlayerPrefs.GetString("Renovate"));
            if (TimeTool.GetLeadTime(TimeTool.GetNowTime() , timer )< 1)
            {
                Debug.Log("还不到一天" + TimeTool.GetLeadTime(TimeTool.GetNowTime(), timer));
                return false;
            }
            else
            {
               Debug.Log("更行扭蛋次数");
               // The stored date is rewritten before EggNum is reset, so the next call measures
               // from today.
               string nowTime = System.DateTime.Now.ToString("yyyy-MM-dd");
               PlayerPrefs.SetString("Renovate", nowTime);
               PlayerPrefs.SetInt("EggNum", 5);
               return true;
            }

        }
    }

    public static Text[] messageText;
    public MessageUI message;
    /// <summary>
    /// Only writes to the logs. No scene is loaded here.
    /// </summary>
    public void gotoMainScenes()
    {
        Debug.Log("Developer gotoMainScenes");
        ATManager.printLogI("gotoMainScenes....");
    }

    public void gotoNativeScenes()
    {
        Debug.Log(" Developer gotoNativeScenes");
        ATManager.printLogI("gotoNativeScenes....");
    }
}
