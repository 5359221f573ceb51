/*
 * Checks enemy, boss and shield behaviour by loading a scene with Play.Load, stepping 0.05 s
 * frames with held keys, and asserting on positions, GameManager flags, Animator bools and UI
 * values. Each test begins with Load, which resets the shared GameManager, so no test relies on
 * another's leftovers. Frame counts convert to time at 20 frames a second, so 40 frames is 2 s.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class EnemyTests
{
    [Fact]
    public void ShieldGuardsForTwoSecondsAndTheBarCoolsDown()
    {
        Load("Level3");
        Image bar = Get("Cooldown").GetComponent<Image>();
        // One frame of K raises the shield: muteki begins, ShieldOK drops and the cooldown bar
        // starts near full.
        Frames(1, KeyCode.K);
        Assert.True(Game.isMuteki && !Game.ShieldOK);
        Assert.True(bar.fillAmount > 0.98f);
        // TCell is moved to x 50 so the next frame can show the shield clone sitting exactly on
        // the player.
        Put("TCell", 50, -8.5f);
        Frames(1);
        Assert.Equal(At("TCell"), At("Shield(Clone)"));
        // Counting the K frame and the frame above, 40 frames (2 s) have passed and muteki still
        // holds; two frames later, at 2.1 s, it has ended and the shield clone is gone.
        Frames(38);
        Assert.True(Game.isMuteki);
        Frames(2);
        Assert.False(Game.isMuteki);
        Assert.Null(Get("Shield(Clone)"));
        // K pressed during cooldown spawns nothing. At 43 frames the bar reads 0.55 to 0.6. By 101
        // frames (about 5 s) ShieldOK is back and the bar is empty.
        Frames(1, KeyCode.K);
        Assert.Null(Get("Shield(Clone)"));
        Assert.InRange(bar.fillAmount, 0.55f, 0.6f);
        Frames(58);
        Assert.True(Game.ShieldOK);
        Assert.Equal(0, bar.fillAmount);
        Frames(1, KeyCode.K);
        Assert.True(bar.fillAmount > 0.98f);
        // Death empties the bar even in the middle of a cooldown.
        Game.isDeath = true;
        Frames(1);
        Assert.Equal(0, bar.fillAmount);
    }

    [Fact]
    public void ShieldCooldownRunsOnShieldOK()
    {
        // In Level4, ShieldOK starts false and K sets it true, so the flag works the other way
        // round from Level3. It holds through 97 frames and is false by frame 100, with the bar at
        // 0.
        Load("Level4");
        Image bar = Get("ShieldCooldown").GetComponent<Image>();
        Assert.False(Game.ShieldOK);
        Frames(1, KeyCode.K);
        Assert.True(Game.ShieldOK);
        Assert.True(bar.fillAmount > 0.98f);
        Frames(96);
        Assert.True(Game.ShieldOK);
        Frames(3);
        Assert.False(Game.ShieldOK);
        Assert.Equal(0, bar.fillAmount);
        // A second K press followed by death still leaves the bar at zero.
        Frames(1, KeyCode.K);
        Game.isDeath = true;
        Frames(1);
        Assert.Equal(0, bar.fillAmount);
    }

    [Fact]
    public void MutekiEndsMutekiTimeAfterItBegins()
    {
        Load("Level2");
        // Setting isMuteki directly starts its timer: it holds through 40 frames (2 s) and clears
        // on the 41st.
        Game.isMuteki = true;
        Frames(40);
        Assert.True(Game.isMuteki);
        Frames(1);
        Assert.False(Game.isMuteki);
    }

    [Fact]
    public void EnemyMovePatrolsOneUnitAndFallsToTwoBullets()
    {
        Load("Level1");
        float min = 99, max = -99;
        // The enemy's x is sampled on each of 40 frames; a range from 20 to 21 shows the one-unit
        // patrol.
        for (int i = 0; i < 40; i++)
        {
            Frames(1);
            min = System.Math.Min(min, At("Enemy").x);
            max = System.Math.Max(max, At("Enemy").x);
        }
        Assert.InRange(min, 19.9f, 20f);
        Assert.InRange(max, 20.9f, 21f);
        // Each J shot from x 17 gets 10 frames to arrive. The first leaves enemyHp at 4 and the
        // second removes the enemy.
        Put("XCell", 17, 1.5f);
        Frames(1, KeyCode.J);
        Frames(10);
        Assert.Equal(4, Get("Enemy").GetComponent<EnemyMove>().enemyHp);
        Frames(1, KeyCode.J);
        Frames(10);
        Assert.Null(Get("Enemy"));
    }

    [Fact]
    public void EnemyShootFiresEveryTwoSecondsAndFallsToOneBullet()
    {
        Load("Level1");
        // The first EnemyBullet appears at 40 frames at (30, 0, 0). Forty frames later it has
        // moved 8 units left, 0.2 a frame. On the next frame it is destroyed and a new one appears
        // at the same point.
        Frames(40);
        GameObject bullet = Get("EnemyBullet(Clone)");
        Assert.Equal(new Vector3(30, 0, 0), bullet.transform.position);
        Frames(40);
        Assert.Equal(22, bullet.transform.position.x, 3);
        Frames(1);
        // The held reference is compared with == because the object is destroyed while the
        // variable still points at it.
        Assert.True(bullet == null);
        Assert.Equal(new Vector3(30, 0, 0), At("EnemyBullet(Clone)"));
        // A single J shot from x 27 removes the Shooter within six frames.
        Put("XCell", 27, 1.5f);
        Frames(1, KeyCode.J);
        Frames(5);
        Assert.Null(Get("Shooter"));
    }

    [Fact]
    public void EnemyBulletStopsOnPlatformsAndShields()
    {
        Load("Level2");
        // The bullet prefab is taken from the Shooter's EnemyShoot so spawned bullets match fired
        // ones.
        GameObject prefab = Get("Shooter").GetComponent<EnemyShoot>().bullet;
        // A bullet placed on the ground at (-40, -66) is gone after one frame. K in that same
        // frame raises BCell's shield for the next check.
        GameObject onGround = Spawn(prefab, new Vector3(-40, -66, 0));
        Frames(1, KeyCode.K);
        Assert.True(onGround == null);
        Frames(1);
        // Placed 0.95 units right of BCell, this bullet meets the raised shield and is gone within
        // two frames.
        GameObject onShield = Spawn(prefab, At("BCell") + new Vector3(0.95f, 0, 0));
        Frames(2);
        Assert.True(onShield == null);
    }

    [Fact]
    public void EnemySummonPatrolsTakesEightBulletsAndDropsAKey()
    {
        Load("Level2");
        float min = 0;
        // Over 80 frames (4 s) the Summoner's leftmost x is near -47, and it has since moved at
        // least 0.3 back to the right, so it turns rather than drifting.
        for (int i = 0; i < 80; i++)
        {
            Frames(1);
            min = System.Math.Min(min, At("Summoner").x);
        }
        Assert.InRange(min, -47.1f, -46.9f);
        Assert.True(At("Summoner").x > min + 0.3f);
        Put("BCell", -50, -64);
        // J shots 21 frames apart: the Summoner survives seven and is removed by the eighth, which
        // leaves exactly one Key3 clone.
        for (int shot = 1; shot <= 8; shot++)
        {
            Frames(1, KeyCode.J);
            Frames(20);
            Assert.Equal(shot < 8, Get("Summoner") != null);
        }
        Assert.Equal(1, Count("Key3(Clone)"));
        GameObject key = Get("Key3(Clone)");
        // Moving BCell onto the key's x sets GotKey3 and removes the key.
        Put("BCell", key.transform.position.x, -64);
        Frames(1);
        Assert.True(Game.GotKey3);
        Assert.Null(Get("Key3(Clone)"));
    }

    [Fact]
    public void BossHoldsItsRangeLobsBulletsAndDropsTheFinish()
    {
        Load("Level3");
        Animator animator = Get("Boss").GetComponent<Animator>();
        // With TCell far off at x 10, after 31 frames the boss holds at x 85 in its stand state.
        // Both the GameManager flags and the Animator bools show this, and no bullet has been
        // fired.
        Put("TCell", 10, -8.5f);
        Frames(31);
        Assert.Equal(85, At("Boss").x);
        Assert.True(Game.BossIsStand && !Game.BossIsAttack1);
        Assert.True(animator.GetBool("BossIsStand") && !animator.GetBool("BossIsAttack1"));
        Assert.Equal(0, Count("BossBullet(Clone)"));
        // In range at x 55, the first lob appears on the 30th frame (1.5 s). The boss is then 20
        // to 30 units ahead and has switched to attack.
        Put("TCell", 55, -8.5f);
        Frames(29);
        Assert.Equal(0, Count("BossBullet(Clone)"));
        Frames(1);
        Assert.InRange(At("Boss").x - 55, 20, 30);
        Assert.True(Game.BossIsAttack1 && !Game.BossIsStand);
        Assert.True(animator.GetBool("BossIsAttack1") && !animator.GetBool("BossIsStand"));
        Transform lob = Get("BossBullet(Clone)").transform;
        float x = lob.position.x;
        // The lob moves one unit left per two frames, 10 units a second.
        Frames(2);
        Assert.Equal(x - 1, lob.position.x, 3);
        // Moving the player 60 units away and dropping a second bullet above the boss leaves the
        // first lob's pace unchanged: two more frames, one more unit.
        Put("TCell", At("Boss").x - 60, -8.5f);
        Spawn(Get("Boss").GetComponent<BossShoot>().bullet, At("Boss") + new Vector3(0, 10, 0));
        Frames(2);
        Assert.Equal(x - 2, lob.position.x, 3);
        // A J shot from 5 units away takes BossHP from 100 to 95. Forcing BossHP to 0 removes the
        // boss within three frames and leaves a single Finish at (90.4, -8.5).
        Put("TCell", At("Boss").x - 5, -8.5f);
        Frames(1, KeyCode.J);
        Frames(15);
        Assert.Equal(95, Game.BossHP);
        Game.BossHP = 0;
        Frames(3);
        Assert.Null(Get("Boss"));
        Assert.Equal(new Vector3(90.4f, -8.5f, 0), At("Finish(Clone)"));
        Assert.Equal(1, Count("Finish(Clone)"));
    }

    [Fact]
    public void Boss1AttacksByFinalHP()
    {
        Load("Level4");
        // Level4 starts with FinalHP 100, a Boss1Roll clone and no Boss1Throw; one J hit from x -5
        // takes 2 off.
        GameObject roll = Get("Boss1Roll(Clone)");
        Assert.Equal(100, Game.FinalHP);
        Assert.Null(Get("Boss1Throw(Clone)"));
        Put("TCell", -5, -7);
        Frames(1, KeyCode.J);
        Frames(5);
        Assert.Equal(98, Game.FinalHP);

        // At FinalHP 20, after 14 frames Boss1 sits at y -0.09 and a warning marks (-6.38, -7.78).
        // Fifty-one frames later a laser has replaced the warning, and 20 frames after that the
        // laser is gone.
        Game.FinalHP = 20;
        Frames(14);
        Assert.Equal(-0.09f, At("Boss1").y);
        Assert.Equal(new Vector3(-6.38f, -7.78f, 0), At("Boss1Warning(Clone)"));
        Frames(51);
        Assert.Null(Get("Boss1Warning(Clone)"));
        GameObject laser = Get("Boss1Laser(Clone)");
        Assert.Equal(new Vector3(-6.38f, -6.334671f, 0), laser.transform.position);
        Frames(20);
        Assert.True(laser == null);

        Put("TCell", -20, -7);
        // At FinalHP 50 with the player at x -20, a throw spawns and closes 3 units in 10 frames,
        // 6 units a second. Meanwhile Boss1 has moved left of x -2, and within 62 more frames
        // isDeath is set.
        Game.FinalHP = 50;
        Frames(1);
        GameObject thrown = Get("Boss1Throw(Clone)");
        float distance = Vector3.Distance(thrown.transform.position, At("TCell"));
        Frames(10);
        Assert.Equal(distance - 3, Vector3.Distance(thrown.transform.position, At("TCell")), 3);
        Assert.True(At("Boss1").x < -2);
        Frames(62);
        Assert.True(Game.isDeath);
        // After Rebirth and a K press, a throw spawned at (-16, -6) leaves the player alive at
        // PlayerHP 1. By 120 frames later the first throw and the roll are both destroyed.
        Get("TCell").SendMessage("Rebirth");
        Frames(1, KeyCode.K);
        Spawn(Get("Boss1").GetComponent<Boss1>().throwa, new Vector3(-16, -6, 0));
        Frames(10);
        Assert.False(Game.isDeath);
        Assert.Equal(1, Game.PlayerHP);
        Frames(120);
        Assert.True(thrown == null && roll == null);
    }

    [Fact]
    public void BossSinksThenRollsAndFiresIntoThePlayersLane()
    {
        Load("Level4");
        // The Boss starts at HP 20 and reaches (2, -0.09) by frame 13. On frame 14 it has a
        // BossRoll and a warning at (-4.081, -5.06). Twenty frames later a BossLaser stands there,
        // and the warning is gone one frame after that.
        Assert.Equal(20, Get("Boss").GetComponent<Boss>().HP);
        Frames(13);
        Assert.Equal(new Vector3(2, -0.09f, 0), At("Boss"));
        Frames(1);
        Assert.NotNull(Get("BossRoll(Clone)"));
        GameObject warning = Get("BossWarning(Clone)");
        Assert.Equal(new Vector3(-4.081f, -5.06f, 0), warning.transform.position);
        Frames(20);
        Assert.Equal(new Vector3(-4.081f, -5.06f, 0), At("BossLaser(Clone)"));
        Frames(1);
        Assert.True(warning == null);
    }
}
