/*
 * Checks the home screen and the HUD's food dragging through the game scene. Play.Home opens the
 * home screen and returns the Manager, and Play.Run steps through clicks, drags and frames.
 * Results are read from Manager fields, PlayerPrefs, screen texts via Play.Text, the Play.Log
 * console output and Host.State(), whose open= part names the open screens.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The home screen's jobs (and the HUD's food), through the example's game scene.</summary>
public class HomeTests
{
    /// <summary>
    /// This is a plain substring test on the state string, so any screen whose name contains the
    /// argument also counts.
    /// </summary>
    static bool Open(string screen) { return Host.State().Contains(screen); }

    /// <summary>
    /// 400 frames cover the first, slow load, after which the home screen opens with play stopped.
    /// After StartBtn, level 1 begins with 3 lives at (-7, -2.7) and MainUI shown.
    /// </summary>
    [Fact]
    public void TheGameOpensOnTheHomeScreen_StartBtnPlaysLevel1()
    {
        Play.Boot();
        Assert.Equal("scene Game (loading bar 100%)", Play.Run("frames 400"));
        Assert.EndsWith("stop=True open=StartUI", Host.State());
        Assert.Equal("0", Play.Text("TopUI/Bells"));
        Play.Run("click StartBtn", "frames 200");
        Assert.Equal("level=1 life=3 fish=0 ring=0 bells=0 enemies=0 player=(-7.00,-2.70) stop=False open=", Host.State());
        Assert.Equal(1, Manager.Instance.player.transform.localScale.x);
        Assert.Equal(1, Play.Find("MainUI").transform.localScale.x);
    }

    /// <summary>
    /// Each egg costs 15 bells, so from 100 one egg leaves 85 and five leave 25. With no tries left
    /// an ad opens and no bells are taken. After a fresh home with too few bells, the ad uses a
    /// try, leaving 4, and watching it draws a new card.
    /// </summary>
    [Fact]
    public void AnEggTakes15BellsAndATry_WithoutBellsOrTriesAnAdDrawsIt()
    {
        Manager m = Play.Home();
        m.RingSum = 100;
        Play.Run("click EggUI/PlayBtn", "frames 2");
        Assert.Equal(85, m.RingSum);
        Assert.Equal("剩余4次", Play.Text("EggUI/Num"));
        Assert.True(Open("CardUI"));
        Assert.Contains(m.card.Id, new[] { 0, 1, 2, 3, 6, 7 });
        for (int i = 0; i < 4; i++) Play.Run("click EggUI/PlayBtn");
        Assert.Equal(25, m.RingSum);
        CardData before = m.card;
        Play.Run("click EggUI/PlayBtn", "frames 2");      // no tries left: an ad, and no bells
        Assert.Equal(25, m.RingSum);
        Assert.True(Open("SeeUI"));
        Play.Run("click WatchBtn", "frames 2");
        Assert.False(Open("SeeUI"));
        Assert.Equal(0, PlayerPrefs.GetInt("EggNum"));
        Play.Home();
        m = Manager.Instance;
        Play.Run("click EggUI/PlayBtn", "frames 2");      // too few bells: an ad, a try used
        Assert.Equal(4, PlayerPrefs.GetInt("EggNum"));
        Assert.True(Open("SeeUI") && !Open("CardUI"));
        Play.Run("click WatchBtn", "frames 2");
        Assert.True(Open("CardUI"));
        Assert.NotSame(before, m.card);
    }

    /// <summary>
    /// Card 1 is a dog fragment and card 6 adds to FoodCount. Card 7 sells for 3 bells, taking 30
    /// to 33, and leaves MedicineCount at 0. A start with saves kept reads the kept fragment back.
    /// </summary>
    [Fact]
    public void ACardShowsItsStock_KeepAddsOneAndSaves_SellAddsItsPrice()
    {
        Manager m = Play.Home();
        m.RingSum = 30;
        m.card = m.cardList.cardList[1];                  // what PlayEgg hands on, here the dog's fragment
        m.ShowUI<CardUI>("CardUI");
        Play.Run("click AddBtn", "frames 1");             // kept in the frame CardUI opened
        Assert.Empty(Engine.Errors);
        Assert.False(Open("CardUI"));
        Assert.Equal(1, m.petList.petList[1].debrisNum);
        m.ShowUI<CardUI>("CardUI");
        Assert.Equal("1", Play.Text("CardUI/Count"));
        Assert.Equal("dog0", Play.Find("CardUI/Icon").GetComponent<Image>().sprite.name);
        m.card = m.cardList.cardList[6];
        m.ShowUI<CardUI>("CardUI");
        Play.Run("click AddBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("FoodCount"));
        m.card = m.cardList.cardList[7];
        m.ShowUI<CardUI>("CardUI");
        Play.Run("click SellBtn", "frames 1");
        Assert.Equal(33, m.RingSum);
        Assert.Equal("33", Play.Text("TopUI/Bells"));
        Assert.Equal(0, PlayerPrefs.GetInt("MedicineCount"));
        Assert.Equal(1, Play.Home(keepSaves: true).petList.petList[1].debrisNum);   // read back on the next start
        Assert.Equal("0/10", Play.Text("Bird/Text"));
    }

    /// <summary>
    /// From 100 bells Item1 takes 88, leaving 12, and Item4 then adds 10, giving 22. Item2 and
    /// Item3 cost more than 22, so only the message shows, and it is gone within 30 frames. SeeBtn
    /// opens SeeUI set for the rewarded video.
    /// </summary>
    [Fact]
    public void TheShopTakesThePrice_TooFewBellsShowAMessageThatCloses_WatchPlaysTheVideo()
    {
        Manager m = Play.Home();
        m.RingSum = 100;
        Play.Run("click Item1/BuyBtn");
        Assert.Equal(12, m.RingSum);
        Play.Run("click Item4/BuyBtn");
        Assert.Equal(22, m.RingSum);
        Play.Run("click Item2/BuyBtn", "click Item3/BuyBtn", "frames 2");
        Assert.Equal(22, m.RingSum);
        Assert.Equal("金币不足", Play.Text("MessageUI/Text"));
        Play.Run("frames 30");
        Assert.False(Open("MessageUI"));
        Play.Run("click Item1/SeeBtn", "frames 1");
        Assert.True(AnyThinkAds.Api.ATRewardedVideo.Instance.hasAdReady("YOUR_REWARDED_VIDEO_PLACEMENT_ID"));
        Assert.Equal(advType.Vidoe, m.GetUI<SeeUI>("SeeUI").type);
        Play.Run("click WatchBtn");
        Assert.Contains("Developer onReward------", Play.Log.ToString());
        Play.Run("click Item1/SeeBtn", "click CloseBtn");
        Assert.False(Open("SeeUI"));
    }

    /// <summary>
    /// Bird and Bat are tinted differently, and clicking the locked Bat only shows a message.
    /// Choosing Dog and then starting gives a pet with ten dog frames at 0.4 scale. After 300 idle
    /// frames the pet sits at the cat's x and 0.1 below its y.
    /// </summary>
    [Fact]
    public void PetsShowFragments_ALockedOneSaysSo_AnUnlockedOneFollowsTheCatInPlay()
    {
        Manager m = Play.Home();
        Play.Run("frames 1");
        Assert.Equal("0/10", Play.Text("Bat/Text"));
        Assert.NotEqual(Play.Find("Bird/Btn").GetComponent<Image>().color.r, Play.Find("Bat/Btn").GetComponent<Image>().color.r);
        Play.Run("click Bat/Text", "frames 1");
        Assert.Equal("未解锁", Play.Text("MessageUI/Text"));
        Assert.False(m.isPet);
        Play.Run("click Dog/Text", "click StartBtn", "frames 160");
        Assert.True(m.isPet);
        Assert.Equal("dog9", m.petImgArr[9].name);
        Transform pet = Play.Find("Pet").transform;
        Assert.Equal(0.4f, Mathf.Abs(pet.localScale.x), 3);
        Play.Run("axis 1", "frames 50", "axis 0", "frames 300");
        Assert.Equal(m.player.transform.position.x, pet.position.x, 1);
        Assert.Equal(m.player.transform.position.y - 0.1f, pet.position.y, 1);   // a walking pet
        Assert.Equal("dog", pet.GetComponent<SpriteRenderer>().sprite.name.Substring(0, 3));
    }

    /// <summary>
    /// Pressing Food puts the drag copy at (1000, 60), and dragging to (640, 360), the middle of
    /// the stub's screen, grows it to 3. Release hides it and logs one use. A press without a drag
    /// logs nothing, and Medicine dragged to (100, 100) stays at scale 1 and logs nothing.
    /// </summary>
    [Fact]
    public void FoodDroppedOnTheCatIsUsed_ElsewhereNothing()
    {
        Play.Level1();
        Transform copy = Play.Find("DragCopy").transform;
        Play.Run("down Food");
        Assert.Equal(new Vector3(1000, 60, 0), copy.position);
        Play.Run("drag Food 640 360");
        Assert.Equal(3, copy.localScale.x);
        Play.Run("up Food");
        Assert.Equal(0, copy.localScale.x);
        Assert.Contains("到了主角范围,并且食物-1", Play.Log.ToString());
        Play.Run("down Food", "up Food");                 // pressed and let go without a drag: nothing
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Play.Log.ToString(), "食物-1"));
        Play.Run("down Medicine", "drag Medicine 100 100");
        Assert.Equal(1, copy.localScale.x);
        Play.Run("up Medicine");
        Assert.DoesNotContain("药品-1", Play.Log.ToString());
    }

    /// <summary>
    /// The Test text joins the idle frame path with the SpriteAnimator's name; key A logs a line
    /// containing ??/.
    /// </summary>
    [Fact]
    public void TheTestOverlayShowsTheIdlePathAndFrameCount()
    {
        Play.Level1();
        Play.Run("frames 1");
        Assert.Equal("idlePlayer (SpriteAnimator)idle1", Play.Text("Test"));
        Play.Run("key A", "frames 1");
        Assert.Contains("??/", Play.Log.ToString());
    }
}
