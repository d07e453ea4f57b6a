using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class EnemyE12Tests
{
    /// <summary>Each rotation the crawler takes in 30 s, with where it was when it turned.</summary>
    static List<(float turn, Vector3 at)> Turns(EnemyE12 crawler)
    {
        // Samples 30 * 60 = 1800 frames, one at a time. An entry is added only when the z angle
        // differs exactly from the last one kept, so entry 0 is the starting angle and each later
        // entry is a new rotation, paired with the position in the first frame that showed it.
        var turns = new List<(float, Vector3)>();
        for (int i = 0; i < 30 * Frames.Rate; i++)
        {
            Frames.Run(1);
            var turn = crawler.transform.rotation.eulerAngles.z;
            if (turns.Count == 0 || turns[^1].Item1 != turn)
            {
                turns.Add((turn, crawler.transform.position));
            }
        }
        return turns;
    }

    [Fact]
    public void CrawlsLeftAlongTheTopDownRoundUnderAndUpBack()
    {
        var crawler = Scene();
        var turns = Turns(crawler);
        // Take(5) checks one lap: four quarter turns that add 90 each time and wrap back to 0.
        // Entries from later laps are ignored.
        Assert.Equal(new float[] { 0, 90, 180, 270, 0 }, turns.Take(5).Select(t => t.turn));
        // Entry 1 turned past x -2, entry 2 below y -0.5, entry 3 past x 2, and entry 4 back above
        // y 0.5, which puts the four turns at the four sides of a loop.
        Assert.True(turns[1].at.x < -2 && turns[2].at.y < -0.5f && turns[3].at.x > 2 && turns[4].at.y > 0.5f);
    }

    [Fact]
    public void WithNegativeScaleItWaitsThenCrawlsTheOtherWayRound()
    {
        var crawler = Scene();
        // With the x scale negated, the 0.5 s wait (30 frames) must leave x at exactly 0, the
        // starting x that the assertion shows.
        crawler.transform.localScale = new Vector3(-1, 1, 1);
        Wait(0.5f);
        Assert.Equal(0, crawler.transform.position.x);
        var turns = Turns(crawler);
        // The mirrored lap: each turn subtracts 90 instead, so the angles read 0, 270, 180, 90 and
        // then 0 again.
        Assert.Equal(new float[] { 0, 270, 180, 90, 0 }, turns.Take(5).Select(t => t.turn));
        Assert.True(turns[1].at.x > 2 && turns[2].at.y < -0.5f && turns[3].at.x < -2 && turns[4].at.y > 0.5f);
    }

    [Fact]
    public void FrozenItStopsInIceWithItsGroundOnAndPhysicsOff()
    {
        var crawler = Scene();
        Wait(0.5f);
        // The position taken 0.1 s after freezing must stay exact through 2 s more. This holds
        // only if the body gets no velocity; the stub's isKinematic setter zeroes velocity when
        // the body is turned kinematic.
        crawler.EnemyState.Frozen = true;
        Wait(0.1f);
        var stopped = crawler.transform.position;
        Wait(2);
        Assert.Equal(stopped, crawler.transform.position);
        // The ice clone spawned on freezing is parented to the crawler, so it moves with it.
        Assert.Equal(crawler.transform, Level.Find("CubeIce(Clone)").transform.parent);
        Assert.Equal(10, crawler.gameObject.layer);
        Assert.True(crawler.ground.activeSelf);
        Assert.True(crawler.GetComponent<Rigidbody2D>().isKinematic);
    }

    [Fact]
    public void OnceHeldItsGroundGoesOffAndAfterSixSecondsItThawsAndCrawls()
    {
        var crawler = Scene();
        Wait(0.1f);
        crawler.EnemyState.Frozen = true;
        Wait(0.1f);
        // Parenting the frozen crawler to Player is what counts as being held here; its ground
        // object must go off.
        crawler.transform.SetParent(Level.Find("Player").transform);
        Wait(0.1f);
        Assert.False(crawler.ground.activeSelf);
        crawler.transform.SetParent(null);
        // Counted from the freeze: 6 + 6 + 342 frames make 5.9 s with the ice still there, and 18
        // frames more make 6.2 s with it gone, so the thaw falls in between.
        Wait(5.7f);
        Assert.NotNull(Level.Find("CubeIce(Clone)"));
        Wait(0.3f);
        Assert.Null(Level.Find("CubeIce(Clone)"));
        var thawed = crawler.transform.position;
        Wait(0.5f);
        Assert.NotEqual(thawed, crawler.transform.position);
        // After thawing, the layer is 12, where the frozen crawler was on layer 10.
        Assert.Equal(12, crawler.gameObject.layer);
    }

    /// <summary>Freezes the crawler, hands it to the Player facing that way, and throws it.</summary>
    static EnemyE12 Thrown(float facing, bool up)
    {
        var crawler = Scene();
        // The Player's x scale gives the facing that the throw uses; -2 also tests that the
        // magnitude scales the push.
        Level.Find("Player").transform.localScale = new Vector3(facing, 1, 1);
        Wait(0.1f);
        crawler.EnemyState.Frozen = true;
        Wait(0.1f);
        crawler.transform.SetParent(Level.Find("Player").transform);
        // SetHoldUp comes before SetHold(true). One frame then runs, so the throw's effects can be
        // read.
        crawler.SetHoldUp(up);
        crawler.SetHold(true);
        Frames.Run(1);
        return crawler;
    }

    [Fact]
    public void ThrownItLeavesItsHolderAlongThePlayersFacingAndDies()
    {
        var crawler = Thrown(1, false);
        Assert.Null(crawler.transform.parent);
        Assert.True(crawler.GetComponent<Rigidbody2D>().velocity.x > 0);
        Assert.True(crawler.EnemyState.Die);
        Wait(2.1f);
        // After 2.1 s (126 frames) the thrown crawler compares equal to null, so it has been
        // removed.
        Assert.True(crawler == null);
    }

    [Fact]
    public void AThrowPushesByThePlayersScaleAndADropDoesNotPush()
    {
        // One physics step of force (100 x facing, 300) and gravity, mass 1.
        var pushed = Thrown(-2, false).GetComponent<Rigidbody2D>().velocity * Frames.Rate;
        // Velocity times 60 undoes the one step's dt. With facing -2 the force x is 100 * -2 =
        // -200, giving -200/60 ≈ -3.33 a frame and -200 back. The y part is 300 plus gravity
        // -9.81. Precision 2 compares to two decimals.
        Assert.Equal(-200, pushed.x, 2);
        Assert.Equal(300 - 9.81, pushed.y, 2);
        // Holding up drops instead of throwing. Only gravity acts, so x stays 0 and y gives -9.81.
        var dropped = Thrown(-2, true).GetComponent<Rigidbody2D>().velocity * Frames.Rate;
        Assert.Equal(0, dropped.x, 2);
        Assert.Equal(-9.81, dropped.y, 2);
    }

    [Fact]
    public void DyingGivesItsPointsOnceShowsThemAndIsRemovedAfterTwoSeconds()
    {
        var crawler = Scene();
        // Points read 70 here only if the total starts at 0 in this scene.
        crawler.PointsToAdd = 70;
        Wait(0.1f);
        crawler.EnemyState.Die = true;
        // At 1.8 s after Die the crawler is still present and the points text shows "70". After
        // 0.3 s more (2.1 s) it is gone.
        Wait(1.8f);
        Assert.Equal(70, Points);
        Assert.Equal("70", Get<Text>("textPoint(Clone)").text);
        Assert.True(crawler != null);
        Wait(0.3f);
        Assert.True(crawler == null);
    }

    /// <summary>How far right the crawler's death jump takes it in 1 s, with walls beside it.</summary>
    static float JumpBeside(bool wallLeft, bool wallRight)
    {
        var crawler = Scene();
        // The crawler is moved to (10, 10), away from the level's own objects, so only the walls
        // added below can be beside it.
        crawler.transform.position = new Vector3(10, 10, 0);
        // A mask of 1 << 9 limits the crawler to layer 9, the layer the walls are put on.
        crawler.LayerMask = 1 << 9;
        // 0 marks a wall that is left out, and the Where drops it. A 0.2-wide wall at 9.6 spans
        // 9.5 to 9.7, and one at 10.4 spans 10.3 to 10.5.
        foreach (var x in new[] { wallLeft ? 9.6f : 0, wallRight ? 10.4f : 0 }.Where(x => x != 0))
        {
            var wall = new GameObject("wall") { layer = 9 };
            wall.transform.position = new Vector3(x, 10, 0);
            wall.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 1);
        }
        // One frame runs so the crawler's Start comes before Die is set.
        Frames.Run(1);
        crawler.EnemyState.Die = true;
        Wait(1);
        return crawler.transform.position.x - 10;
    }

    [Fact]
    public void TheDeathJumpGoesAwayFromAWallAndLeftWhenThereAreTwo()
    {
        Assert.True(JumpBeside(true, false) > 0.5f);
        Assert.True(JumpBeside(false, true) < -0.5f);
        // With walls on both sides the jump still goes left, by more than 0.5.
        Assert.True(JumpBeside(true, true) < -0.5f);
    }

    [Fact]
    public void TouchingKillKillsItWithTheHitEffect()
    {
        var crawler = Scene();
        Wait(0.1f);
        // Touching Kill sets Die and spawns the hit effect at once. The 3 s wait then shows the
        // default 50 points and the removal.
        Touch("Kill");
        Assert.True(crawler.EnemyState.Die);
        Assert.NotNull(Level.Find("Hiteffect(Clone)"));
        Wait(3);
        Assert.Equal(50, Points);
        Assert.True(crawler == null);
    }

    /// <summary>Whether the named thing, made ready after the first frame, kills the crawler.</summary>
    static bool Kills(string name, System.Action ready = null)
    {
        var crawler = Scene();
        // The first frame runs Start on the new scene's scripts before ready changes anything.
        Frames.Run(1);
        ready?.Invoke();
        Touch(name);
        return crawler.EnemyState.Die;
    }

    [Fact]
    public void AnotherEnemyKillsItOnlyWhenDangerousAndOnlyFireOfTheProjectiles()
    {
        Assert.False(Kills("Enemy1"));
        // Enemy1 kills only once its Spin is set; while not spinning it is harmless.
        Assert.True(Kills("Enemy1", () => Get<Enemy1>("Enemy1").EnemyState.Spin = true));
        Assert.True(Kills("Fire"));
        Assert.False(Kills("Snow"));
    }

    [Fact]
    public void KillAllShowsTheHitEffectWhileThungAndBoomKillWithout()
    {
        foreach (var name in new[] { "KillAll", "Thung", "Boom" })
        {
            Assert.True(Kills(name));
            // Each pass rebuilds the scene through Kills. Only KillAll must leave a Hiteffect
            // clone, while Thung and Boom kill without one.
            Assert.Equal(name == "KillAll", Level.Find("Hiteffect(Clone)") != null);
        }
    }

    [Fact]
    public void DisableRemovesItAtOnceAndLavaBurnsItAwayBothWithoutPoints()
    {
        var crawler = Scene();
        Frames.Run(1);
        Touch("Disable");
        // Disable removes the crawler within that single frame, with no death delay.
        Assert.True(crawler == null);
        crawler = Scene();
        Frames.Run(1);
        Touch("Lava");
        Assert.Equal(crawler.transform, Level.Find("FireBurn(Clone)").transform.parent);
        // The burn removes the crawler between 0.4 s (24 frames) and 0.6 s (36 frames). Points
        // stay 0 for both Disable and Lava.
        Wait(0.4f);
        Assert.True(crawler != null);
        Wait(0.2f);
        Assert.True(crawler == null);
        Assert.Equal(0, Points);
    }

    [Fact]
    public void OneAlreadyDyingIsNotKilledAgain()
    {
        var crawler = Scene();
        Frames.Run(1);
        crawler.EnemyState.Die = true;
        // One frame after Die is set, a Kill touch must not spawn the hit effect, so the crawler
        // is not killed a second time.
        Frames.Run(1);
        Touch("Kill");
        Assert.Null(Level.Find("Hiteffect(Clone)"));
    }

    /// <summary>Whether a frozen, held T, another enemy, kills the crawler when it touches it.</summary>
    static bool FrozenHeldKills<T>(System.Action<T> freezeAndHold) where T : Component
    {
        var crawler = Scene();
        // The other enemy is tagged Enemy and placed at (20, 20), away from the crawler, so it
        // touches nothing until Touch moves it.
        var other = new GameObject("other") { tag = "Enemy" };
        other.transform.position = new Vector3(20, 20, 0);
        other.AddComponent<BoxCollider2D>().isTrigger = true;
        var enemy = other.AddComponent<T>();
        Frames.Run(1);
        freezeAndHold(enemy);
        Touch("other");
        return crawler.EnemyState.Die;
    }

    [Fact]
    public void AFrozenHeldE16BulletOrE07BKillsIt()
    {
        // The chained assignment sets FrozenHold and then Frozen to true on the other enemy before
        // it is touched.
        Assert.True(FrozenHeldKills<EnemyE16IdleBullet>(e => e.EnemyState.Frozen = e.FrozenHold = true));
        Assert.True(FrozenHeldKills<EnemyE07B>(e => e.EnemyState.Frozen = e.FrozenHold = true));
    }
}
