/*
 * Plays level 1 of the game scene through the Play helper and checks the results. Play.Level1
 * starts the level and returns its Manager, Play.Stand puts the cat at a point, and Play.Run runs
 * steps such as "axis 1", "frames 60" or "click GiveUpBtn" in order. Results are read from
 * Manager.Instance, from Play.Find and Play.At, and from the Host.State() summary. A standing cat
 * is at y = -2.7, and at the stub's 1/60 s per frame, 180 frames make three seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs of play, on level 1 of the example's game scene (ground tops at y=-3).</summary>
public class GameplayTests
{
    static SpriteRenderer Cat() { return Manager.Instance.player.GetComponent<SpriteRenderer>(); }
    static float X() { return Manager.Instance.player.transform.position.x; }
    static float Y() { return Manager.Instance.player.transform.position.y; }

    /// <summary>
    /// The cat starts at x = -7, so 60 frames at axis 1 reach the locked door near -6.5; walking
    /// left for 150 frames ends at the wall with the key held.
    /// </summary>
    [Fact]
    public void AxisMovesTheCat_TheLockedDoorAndWallsStopIt_TheJoystickMovesItToo()
    {
        Play.Level1();
        Play.Run("axis 1", "frames 60");
        Assert.True(Cat().flipX);
        Assert.InRange(X(), -6.6f, -6.4f);          // the door, locked
        Play.Run("axis -1", "frames 150");
        Assert.False(Cat().flipX);
        Assert.True(Manager.Instance.isKey);
        Assert.InRange(X(), -9.2f, -9.1f);          // the left wall
        Play.Run("down JumpUI", "frames 10", "up JumpUI");
        Assert.True(Y() > -2.3f);                    // a jump while pushing into it
        // Axis goes to 0, so only the joystick drag moves the cat; with the key held it passes the
        // door beyond -5.5.
        Play.Run("axis 0", "drag Joystick 250 120", "frames 150");
        Assert.True(X() > -5.5f);                    // through the door once the key is held
        Play.Run("drop Joystick", "frames 10");
        float x = X();
        Play.Run("frames 10");
        Assert.Equal(x, X());
    }

    /// <summary>
    /// At x = 0.5 the low bridge stops the jump, so y stays -2.7. At -1.5 the cat rises through the
    /// bridge and lands on it at -1.55, and the bridge's collider must be solid again.
    /// </summary>
    [Fact]
    public void JumpFromTheGroundOnly_NotUnderABridge_ThroughABridgeThatIsSolidAgain()
    {
        Play.Level1();
        Play.Stand(-4f);
        Play.Run("down JumpUI", "frames 30");
        Assert.InRange(Y(), -1.6f, -1.3f);           // held, yet no second jump in the air
        Play.Run("up JumpUI", "frames 60");
        Assert.Equal(-2.7f, Y(), 2);                 // landed
        Play.Stand(0.5f);                            // under the low bridge
        Play.Run("down JumpUI", "frames 20", "up JumpUI");
        Assert.Equal(-2.7f, Y(), 2);
        Play.Stand(-1.5f);                           // under the bridge, clear of the head
        Play.Run("down JumpUI", "frames 10", "up JumpUI", "frames 80");
        Assert.Equal(-1.55f, Y(), 2);                // standing on it
        Assert.False(Play.Find("Bridge").GetComponent<Collider2D>().isTrigger);
    }

    /// <summary>
    /// The ring at -5 shows 1 on the HUD and is hidden by zero scale; the fish at -4.3 sets Fish to
    /// 1.
    /// </summary>
    [Fact]
    public void PickupsCountAndVanish_ACheckpointIsWhereTheCatComesBack()
    {
        Manager m = Play.Level1();
        Play.Stand(-5f);
        Assert.Equal("1", m.RingCount.text);
        Assert.Equal(Vector3.zero, Play.Find("Ring").transform.localScale);
        Play.Stand(-4.3f);
        Assert.Equal(1, m.Fish);
        Assert.Equal(1, Play.Find("FishIcon1").transform.localScale.x);
        // Ending at Fish = 1 must leave only the first icon shown, 1, 0, 0, even after the count
        // went up to 3.
        m.Fish = 2; m.Fish = 3; m.Fish = 1; m.Fish = 1;   // down by two, refreshed twice
        Assert.Equal(new[] { 1f, 0f, 0f }, System.Array.ConvertAll(new[] { "FishIcon1", "FishIcon2", "FishIcon3" }, n => Play.Find(n).transform.localScale.x));
        Play.Stand(-3.6f);
        Assert.Equal(3, m.Life);                     // never above 3
        // The checkpoint at -2.9 becomes the respawn point, so the spike death at 4.6 returns the
        // cat to -2.9, not -7.
        Play.Stand(-2.9f);
        Assert.Same(Play.Find("Spawn").transform, m.spawn);
        Play.Stand(4.6f);                            // spikes
        Assert.Equal(2, m.Life);
        Assert.Equal(-2.9f, X(), 2);
        Play.Find("Life").transform.localScale = Vector3.one;
        Play.Stand(-3.6f);
        Assert.Equal(3, m.Life);
        Assert.Equal(1, Play.Find("Heart3").transform.localScale.x);
    }

    /// <summary>
    /// With 3 lives and no checkpoint touched, one death leaves 2 lives, hides Heart3 and returns
    /// the cat to -7; only the trap layer leaves a Die tombstone. The Bullet case takes a pooled
    /// bullet at the cat's spot, and the Enemy case stands half a unit left of Enemy5.
    /// </summary>
    [Theory]
    [InlineData("Spikes", 4.6f, -2.7f)]
    [InlineData("Trap_01", 2.5f, -2.7f)]
    [InlineData("fall", 0f, -6f)]
    [InlineData("Trap layer", 5.9f, -2.7f)]
    [InlineData("Bullet", 0f, 0f)]
    [InlineData("Enemy", 0f, 0f)]
    public void EachDeathTakesALifeAndRespawnsAtTheSpawn(string what, float x, float y)
    {
        Manager m = Play.Level1();
        if (what == "Bullet") ObjectPool.Instance.GetObj("Bullet", Play.Stand(-4f).transform.position, m.lvObj);
        else if (what == "Enemy") Play.Stand(Play.At("Enemy5").x - 0.5f);
        else Play.Stand(x, y);
        Play.Run("frames 2");
        Assert.Equal(2, m.Life);
        Assert.Equal(Vector3.zero, Play.Find("Heart3").transform.localScale);
        Assert.Equal(-7f, X(), 2);
        if (what == "Trap layer") Assert.Equal(x, Play.At("Die").x, 1);   // the tombstone stands where the cat died
        else Assert.Null(Play.Find("Die"));
    }

    /// <summary>
    /// From x = 1.9, walking right with an 8-frame jump carries the cat past Trap_01 at 2.5 with no
    /// life lost.
    /// </summary>
    [Fact]
    public void Trap01SparesAJumpingCat()
    {
        Manager m = Play.Level1();
        Play.Stand(1.9f);
        Play.Run("axis 1", "down JumpUI", "frames 8", "up JumpUI", "frames 20");
        Assert.True(X() > 2.3f);
        Assert.Equal(3, m.Life);
    }

    /// <summary>
    /// Three spike deaths reach 0 lives, stop play and open ResurrectionUI. The ad gives one life
    /// back, and giving up after a fourth death shows LoseUI 160 frames later.
    /// </summary>
    [Fact]
    public void AtZeroLivesReviveByAdOrGiveUpToLoseUI()
    {
        Manager m = Play.Level1();
        for (int i = 0; i < 3; i++) Play.Stand(4.6f);
        Assert.Equal(0, m.Life);
        Assert.True(m.isStop);
        Assert.Contains("ResurrectionUI", Host.State());
        Play.Run("click WatchBtn", "frames 2");
        Assert.Equal(1, m.Life);
        Assert.False(m.isStop);
        Assert.DoesNotContain("ResurrectionUI", Host.State());
        Play.Stand(4.6f);
        Play.Run("click GiveUpBtn", "frames 160");
        Assert.EndsWith("open=LoseUI", Host.State());
    }

    /// <summary>
    /// Both buttons reload the scene, which Play.Run reports as its last line. Afterwards a retry
    /// has no screen open, MainUI shown and the cat at -7, while Return stays stopped on StartUI
    /// with MainUI hidden; lives are 3 either way.
    /// </summary>
    [Theory]
    [InlineData("TryBtn", true)]
    [InlineData("ReturnBtn", false)]
    public void LoseUIRetriesTheLevelOrReturnsHome(string button, bool retry)
    {
        Manager m = Play.Level1();
        for (int i = 0; i < 3; i++) Play.Stand(4.6f);
        Play.Run("click GiveUpBtn", "frames 160");
        Assert.EndsWith("scene Game (loading bar 100%)", Play.Run("click " + button, "frames 300"));
        Play.Run("frames 160");
        Assert.Equal(retry ? "open=" : "open=StartUI", Host.State().Substring(Host.State().IndexOf("open=")));
        Assert.Equal(retry ? Vector3.one : Vector3.zero, Play.Find("MainUI").transform.localScale);
        Assert.Equal(3, m.Life);
        Assert.Equal(!retry, m.isStop);
        if (retry) Assert.Equal(-7f, X(), 2);
    }

    /// <summary>
    /// Dropped from y = -1.9 onto Enemy5, the cat stuns it and bounces, and touching the stunned
    /// enemy costs no life. 20 + 170 = 190 frames passes the 180-frame stun, so by then it has
    /// ended.
    /// </summary>
    [Fact]
    public void StompStunsTheEnemyThreeSecondsAndBounces_AStunnedEnemyDoesNotKill()
    {
        Manager m = Play.Level1();
        Enemy enemy = Play.Find("Enemy5").GetComponent<Enemy>();
        Play.Stand(enemy.transform.position.x, -1.9f);
        Play.Run("frames 20");
        Assert.True(enemy.iscoma);
        Assert.Equal(1, enemy.coma.localScale.x);
        Assert.True(Y() > -2.2f);                    // bounced off
        Play.Stand(enemy.transform.position.x - 0.5f);
        Assert.Equal(3, m.Life);
        Play.Stand(enemy.transform.position.x - 2f);
        Play.Run("frames 170");
        Assert.False(enemy.iscoma);
        Assert.Equal(Vector3.zero, enemy.coma.localScale);
    }

    /// <summary>
    /// The fish at -4.3 gives key S one to spend, and 0.8 units from Enemy5 is within reach.
    /// EnemyCount still at 1 after the attack is pooled shows the kill was counted once.
    /// </summary>
    [Fact]
    public void KeySSpendsAFishAndDefeatsTheEnemiesInReach()
    {
        Manager m = Play.Level1();
        Play.Stand(-4.3f);
        GameObject enemy = Play.Find("Enemy5");
        Play.Stand(enemy.transform.position.x - 0.8f);
        Play.Run("key S", "frames 2");
        Assert.Equal(0, m.Fish);
        Assert.True(enemy.GetComponent<Enemy>().IsDie);
        Assert.False(enemy.GetComponent<Collider2D>().enabled);
        Assert.Equal(1, m.EnemyCount);
        Assert.Equal("Attack", m.attack.animator.lastTrigger);
        Play.Run("frames 30");
        Assert.Equal(Vector3.zero, m.attack.transform.localScale);   // back in the pool
        Assert.Equal(1, m.EnemyCount);
    }

    /// <summary>
    /// Enemy1, put at 18.3 facing left, turns at once. It must then patrol within 18.3..21.7 and
    /// turn twice or more. Enemy3 must rise above -2.5 and land back below -2.74, and Enemy6 must
    /// rise above -2.5.
    /// </summary>
    [Fact]
    public void EnemiesPatrolShootAndJumpByTheirLevel()
    {
        Play.Level1();
        Transform lv1 = Play.Find("Enemy1").transform, lv3 = Play.Find("Enemy3").transform, lv6 = Play.Find("Enemy6").transform;
        Enemy lv4 = Play.Find("Enemy4").GetComponent<Enemy>(), lv5 = Play.Find("Enemy5").GetComponent<Enemy>();
        lv1.position = new Vector3(18.3f, -2.75f, 0);
        lv1.localScale = new Vector3(-1, 1, 1);
        Play.Run("frames 1");
        Assert.Equal(1, lv1.localScale.x);           // turned at the post
        float minX = 99, maxX = -99, top3 = -9, top6 = -9;
        int turns = 0;
        bool landed = false;
        for (int i = 1; i < 900; i++)
        {
            float facing = lv1.localScale.x;
            Play.Run("frames 1");
            if (lv1.localScale.x != facing) turns++;
            minX = System.Math.Min(minX, lv1.position.x);
            maxX = System.Math.Max(maxX, lv1.position.x);
            top3 = System.Math.Max(top3, lv3.position.y);
            top6 = System.Math.Max(top6, lv6.position.y);
            landed |= top3 > -2.5f && lv3.position.y < -2.74f;
            // By frame 260 each bullet lies on its shooter's facing side: right of Enemy4 and left
            // of Enemy5.
            if (i == 260)
            {
                Assert.True(lv4.Bullet.transform.position.x > lv4.transform.position.x + 0.5f);   // shot along dir
                Assert.True(lv5.Bullet.transform.position.x < lv5.transform.position.x - 0.5f);
                Assert.NotNull(Play.Find("Enemy2").GetComponent<Enemy>().Bullet);
            }
            if (i == 490)
            {
                Assert.True(lv4.tx.GetComponent<ParticleSystem>().isPlaying);
                Assert.Equal(Vector3.zero, lv4.Bullet.transform.localScale);                      // back in the pool
            }
        }
        Assert.True(minX >= 18.3f && maxX <= 21.7f && turns >= 2);
        Assert.True(landed && top6 > -2.5f);
    }

    /// <summary>
    /// At x = 11 the TrapDown falls below -2 and takes a life within 60 frames. Touching the wall
    /// at 14.75 drops it below -3.5, and 180 frames later it is gone.
    /// </summary>
    [Fact]
    public void TrapDownFallsOnTheCat_AWallDropsWhenTouchedAndGoesThreeSecondsLater()
    {
        Manager m = Play.Level1();
        Play.Stand(11f);
        Play.Run("frames 60");
        Assert.True(Play.At("TrapDown").y < -2f);
        Assert.Equal(2, m.Life);
        Play.Stand(14.75f);
        Play.Run("frames 30");
        Assert.True(Play.At("Wall").y < -3.5f);
        Play.Run("frames 180");
        Assert.Null(Play.Find("Wall"));
    }

    /// <summary>
    /// The score lines are 1 ring x 2, 0 fish x 3, 3 lives x 6 and 0 enemies x 5, for a total of
    /// 20, yet RingSum grows only by the rings, to 1. Level 2's ring and goal add one more, so a
    /// RingSum of 2 shows the first win was not counted again.
    /// </summary>
    [Fact]
    public void WinScoresOnceAddsTheRingsToTheBells_NextPlaysLevel2()
    {
        Manager m = Play.Level1();
        Play.Stand(-5f);
        Play.Stand(39f);
        Assert.True(m.isStop);
        Play.Run("frames 160");
        Assert.EndsWith("open=WinUI", Host.State());
        WinUI win = m.GetUI<WinUI>("WinUI");
        Assert.Equal(new[] { "1*2=2", "0*3=0", "3*6=18", "0*5=0", "20" }, System.Array.ConvertAll(win.bind.uiArr, o => o.GetComponent<Text>().text));
        Assert.Equal(1, m.RingSum);
        Play.Run("click NextBtn", "frames 160");
        Assert.Equal(2, m.LvNumber);
        Assert.False(Play.Find("Level1") != null);
        Assert.Equal(Play.At("Level2/Start"), m.player.transform.position);
        Assert.Equal("0", m.RingCount.text);
        Assert.False(m.isStop);
        Play.Stand(-3f);
        Play.Stand(6f);
        Play.Run("frames 160");
        Assert.Equal(2, m.RingSum);
    }

    /// <summary>
    /// Play.Run returns null while loading, so each loop counts loading frames: over 250 the first
    /// time and under 100 after returning home. Music off sets AudioListener.pause. Jump and die
    /// play on source 0 and the ring on source 1.
    /// </summary>
    [Fact]
    public void TheLoadingBarIsSlowTheFirstTime_MusicOffPauses_SoundsGoToTheirClips()
    {
        Play.Boot();
        int first = 0;
        while (Play.Run("frames 1") == null) first++;
        Manager m = Manager.Instance;
        m.IsMusic = false;
        Play.Run("frames 2", "click StartBtn", "frames 160");
        Play.Stand(-5f);
        Assert.Equal("ring", m.sourceArr[1].clip.name);
        Play.Run("down JumpUI", "frames 1", "up JumpUI");
        Assert.Equal("jump", m.sourceArr[0].clip.name);
        for (int i = 0; i < 3; i++) Play.Stand(4.6f);
        Assert.Equal("die", m.sourceArr[0].clip.name);
        Play.Run("click GiveUpBtn", "frames 160", "click ReturnBtn", "frames 2");
        int again = 0;
        while (Play.Run("frames 1") == null) again++;
        Assert.True(first > 250 && again < 100, first + " " + again);
        Assert.True(AudioListener.pause);
    }
}
