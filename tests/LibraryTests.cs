/*
 * Calls the game's shared classes directly, mostly on a scene booted or opened home by Play. It
 * covers event posting, timers, time formatting, saving, pooling, Manager's tables and scoring, ad
 * calls, message pop-ups and the hex rule tile. Results are read from return values, fields,
 * PlayerPrefs and the Play.Log console text.
 */
using System;
using System.Collections.Generic;
using AnyThinkAds.Api;
using AnyThinkAds.Demo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The public calls the screens rest on, through the real classes.</summary>
public class LibraryTests
{
    /// <summary>
    /// Returns the last non-blank log line, with any carriage return trimmed so that Windows line
    /// endings compare equal.
    /// </summary>
    static string LastLine() { string[] l = Play.Log.ToString().TrimEnd().Split('\n'); return l[l.Length - 1].TrimEnd(); }

    /// <summary>
    /// Handlers run in the order they were added: a and b see 1, and only b sees 2 once a is
    /// removed. A name with no listeners posts without effect. Handlers tied to a GameObject get
    /// only the posts made to that object.
    /// </summary>
    [Fact]
    public void EventManagerPostsToItsListenersAndDropsAnEntryWithItsLastHandler()
    {
        EventManager em = EventManager.Instance;
        List<object> got = new List<object>();
        Action<object> a = o => got.Add("a" + o), b = o => got.Add("b" + o);
        em.AddEvent("hit", a);
        em.AddEvent("hit", b);
        em.PostEvent("hit", 1);
        em.RemoveEvent("hit", a);
        em.PostEvent("hit", 2);
        em.PostEvent("nobody", 3);
        em.RemoveEvent("hit", b);
        Assert.False(em.eventDic.ContainsKey("hit"));
        GameObject go = new GameObject("listener"), other = new GameObject("other");
        em.AddEvent(go, "hit", a);
        em.PostEvent(go, "hit", 4);
        em.PostEvent(other, "hit", 5);
        em.RemoveEvent(go, "hit", a);
        Assert.False(em.eventObjDic.ContainsKey(go));
        Assert.Equal(new object[] { "a1", "b1", "b2", "a4" }, got);
    }

    /// <summary>
    /// After 0.5 s neither timer has fired and the disabled one is already gone. By 2 s in total
    /// the 1 s timer has fired exactly once and has been dropped.
    /// </summary>
    [Fact]
    public void GameTimerFiresOnceWhenTimeRunsOut_ADisabledOneNeverAndIsDropped()
    {
        GameTimer timer = new GameTimer();
        int fired = 0;
        timer.register(1, new CallBack0(() => fired++));
        timer.register(0.1f, new CallBack0(() => fired += 10)).setEnable(false);
        timer.update(0.5f);
        Assert.Equal(0, fired);
        Assert.Equal(1, timer.Count);
        timer.update(0.5f);
        timer.update(1);
        Assert.Equal(1, fired);
        Assert.Equal(0, timer.Count);
    }

    /// <summary>
    /// 3725 s is 1 h 2 min 5 s, and the minute form drops the hour, giving 02:05. Twelve hours is
    /// half a day, and 89.6 s comes out as 90.
    /// </summary>
    [Fact]
    public void TimeToolFormatsAndMeasuresTimes()
    {
        DateTime d = new DateTime(2026, 5, 5, 10, 0, 0);
        Assert.Equal("01:02:05", TimeTool.GetTime(3725));
        Assert.Equal("02:05", TimeTool.GetMinuteTime(3725));
        Assert.Equal(0.5, TimeTool.GetLeadTime(d.AddHours(12), d));
        Assert.Equal(90f, TimeTool.GetLeadSecondsTime(d.AddSeconds(89.6), d));
        Assert.Equal(DateTime.Today.AddDays(1), TimeTool.GetFutureTime());
        Assert.Equal(d.AddHours(6), TimeTool.getSixHourTime(d));
        Assert.Equal(d.AddMinutes(8), TimeTool.GerMinute(d));
    }

    /// <summary>
    /// A key maps to a file named /key.txt under the persistent path, so the callback form reads
    /// /nums.txt back. A missing file gives null, or the failure callback in the callback form.
    /// </summary>
    [Fact]
    public void SaveManagerRoundTripsUnderThePersistentPath()
    {
        Play.Boot();
        SaveManager save = SaveManager.Instance;
        save.SaveData("nums", new List<int> { 1, 2 });
        Assert.Equal(new[] { 1, 2 }, save.LoadData<List<int>>("nums"));
        Assert.Null(save.LoadData<List<int>>("none"));
        object got = null;
        bool failed = false;
        save.LoadData("/nums.txt", o => got = o, () => failed = true);
        Assert.Equal(new List<int> { 1, 2 }, got);
        Assert.False(failed);
        save.LoadData("/none.txt", o => got = null, () => failed = true);
        Assert.True(failed);
    }

    /// <summary>
    /// A recycled object is hidden by zero scale and handed out again as the same instance at scale
    /// one. Reset drops the pooled objects, so the next request builds a new one.
    /// </summary>
    [Fact]
    public void ObjectPoolBuildsHidesAndHandsOutAgain()
    {
        Play.Boot();
        ObjectPool pool = ObjectPool.Instance;
        GameObject bullet = pool.GetObj("Bullet", new Vector3(1, 2, 0), null);
        Assert.Equal("Bullet", bullet.name);
        Assert.Equal(new Vector3(1, 2, 0), bullet.transform.position);
        pool.RecyleObj(bullet);
        Assert.Equal(Vector3.zero, bullet.transform.localScale);
        GameObject again = pool.GetObj("Bullet", new Vector3(3, 0, 0), null);
        Assert.Same(bullet, again);
        Assert.Equal(Vector3.one, again.transform.localScale);
        pool.RecyleObj(again);
        pool.Reset();
        Assert.NotSame(bullet, pool.GetObj("Bullet", Vector3.zero, null));
    }

    /// <summary>
    /// An idle path with no sprite gives null frames, and the owl pet has 10 frames. isDay keeps
    /// EggNum on the same day and resets it to 5 once Renovate holds yesterday. Scores are rings
    /// x2, fish x3, lives x6 and enemies x5: 8 + 3 + 18 + 10 = 39.
    /// </summary>
    [Fact]
    public void ManagerReadsTablesLoadsFramesCountsDaysAndScores()
    {
        Manager m = Play.Home();
        List<string[]> pets = m.ReadTable(Manager.PetName);
        Assert.Equal(6, pets.Count);                      // two header lines and the last blank line skipped
        Assert.Equal(new[] { "Bird", "bird", "Fly", "true", "10", "0" }, pets[0]);
        m.Refresh(new RoleData { Name = "x", IdlePath = "none", JumpPath = "jump", DownPath = "down", WalkPathArr = new[] { "walk0", "walk3" } });
        Assert.Null(m.IdleImg[0]);
        Assert.Equal("walk3", m.pWalkArr[1].name);
        m.RefreshPet(m.petList.petList[4]);
        Assert.Equal(10, m.petImgArr.Length);
        Assert.Equal("owl9", m.petImgArr[9].name);

        PlayerPrefs.SetInt("EggNum", 2);
        Assert.False(m.isDay());                          // same day: tries kept
        Assert.Equal(2, PlayerPrefs.GetInt("EggNum"));
        PlayerPrefs.SetString("Renovate", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
        Assert.True(m.isDay());
        Assert.Equal(5, PlayerPrefs.GetInt("EggNum"));

        m.Ring = 4;
        m.Fish = 1;
        m.EnemyCount = 2;
        Text[] t = Array.ConvertAll(new string[5], _ => new GameObject("t").AddComponent<Text>());
        m.ShowScore(t[0], t[1], t[2], t[3], t[4]);
        Assert.Equal(new[] { "4*2=8", "1*3=3", "3*6=18", "2*5=10", "39" }, Array.ConvertAll(t, x => x.text));

        m.ShowUI<SeeUI>("SeeUI");
        m.CloseAllUI();
        Assert.EndsWith("open=", Host.State());
        m.reduce();
        m.Add();
        Assert.EndsWith("减少\n增加", Play.Log.ToString().TrimEnd().Replace("\r", ""));
    }

    /// <summary>
    /// Readiness is logged, so each check reads the last log line. A shown video is used up until
    /// loaded again, and cleanad after loadVideo leaves none ready. Showing an interstitial sets
    /// isEnding and also needs a reload.
    /// </summary>
    [Fact]
    public void TheAdCallsRunThroughTheAdSdk()
    {
        Play.Boot();
        Manager m = Manager.Instance;
        m.initSDK();
        string log = Play.Log.ToString();
        int init = log.IndexOf("Developer Develop callback SDK initSuccess");
        Assert.True(init >= 0 && init < log.IndexOf("onRewardedVideoAdLoaded") && init < log.IndexOf("onInterstitialAdLoad"));   // up before the loads
        m.isReady();
        Assert.Equal("Developer isReady video....True", LastLine());
        m.showVideo();
        Assert.Contains("Developer onRewardedVideoAdPlayClosed------isReward:True", Play.Log.ToString());
        m.isReady();
        Assert.EndsWith("False", LastLine());
        m.loadVideo();
        m.cleanad();
        m.isReady();
        Assert.EndsWith("False", LastLine());
        m.isReadInterstitial();
        Assert.EndsWith("True", LastLine());
        m.showInterstitialAd();
        Assert.True(Manager.isEnding);
        m.isReadInterstitial();
        Assert.EndsWith("False", LastLine());
        m.loadInterstitialAd();
        m.isReadInterstitial();
        Assert.EndsWith("True", LastLine());
        m.showGDPRAuth();
        Assert.Equal(12, ATSDKAPI.NetworkGDPRInfo.Count);
        ATManager.loadToolsPlugins();
        m.gotoMainScenes();
        Assert.Equal("ATMsgTools: gotoMainScenes....", LastLine());
        m.gotoNativeScenes();
        Assert.Equal("ATMsgTools: gotoNativeScenes....", LastLine());
        ATManager.init();
        Assert.Equal("manager init---->", LastLine());
    }

    /// <summary>
    /// The message goes after 120 frames, which is 2 s at the stub's 1/60 s per frame.
    /// </summary>
    [Fact]
    public void ShowMessagePopsUpUnderTheCanvasAndGoesTwoSecondsLater()
    {
        Play.Home();
        UIManager.Instance.ShowMessage("hello");
        Play.Run("frames 1");
        Assert.Equal("hello", Play.Text("Canvas/MessageUI/Text"));
        Play.Run("frames 119");
        Assert.Null(Play.Find("Canvas/MessageUI"));
    }

    class Neighbor { }
    class NeighborTile : HexagonalRuleTile<Neighbor> { }

    /// <summary>
    /// m_NeighborType holds the tile's generic argument.
    /// </summary>
    [Fact]
    public void AHexagonalRuleTileComparesNeighboursOfItsType()
    {
        Assert.Equal(typeof(Neighbor), new NeighborTile().m_NeighborType);
    }
}
