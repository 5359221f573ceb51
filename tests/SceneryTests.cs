/*
 * Checks Level1 and Level3 scenery by sampling positions over frames: camera follow, the
 * teleporter, the moving trap and bridge, platforms that remove bullets, and the player animator's
 * single active state.
 */
using UnityEngine;
using Xunit;
using static Play;

public class SceneryTests
{
    [Fact]
    public void CameraTeleporterTrapAndBridgeMove()
    {
        Load("Level1");
        // After one frame the camera is at (0, 1.5, -2.5); 130 frames later it sits on XCell's x
        // at z -10.
        Frames(1);
        Assert.Equal(new Vector3(0, 1.5f, -2.5f), At("Main Camera"));
        // Stepping to x -8 teleports XCell to (10, 1.5).
        Put("XCell", -8, 1.5f);
        Frames(1);
        Assert.Equal(new Vector3(10, 1.5f, 0), At("XCell"));
        float trapMin = 99, trapMax = -99, bridgeMin = 99, bridgeMax = -99;
        // Over 130 frames (6.5 s) the trap spans x 40 to 45 and the bridge x 52 to 58. The bounds
        // are sampled once a frame, so the ranges allow one step of slack.
        for (int i = 0; i < 130; i++)
        {
            Frames(1);
            trapMin = System.Math.Min(trapMin, At("Trap").x);
            trapMax = System.Math.Max(trapMax, At("Trap").x);
            bridgeMin = System.Math.Min(bridgeMin, At("Bridge").x);
            bridgeMax = System.Math.Max(bridgeMax, At("Bridge").x);
        }
        Assert.Equal(At("XCell").x, At("Main Camera").x, 2);
        Assert.Equal(-10, At("Main Camera").z, 2);
        Assert.InRange(trapMin, 39.9f, 40f);
        Assert.InRange(trapMax, 44.9f, 45f);
        Assert.InRange(bridgeMin, 52f, 52.01f);
        Assert.InRange(bridgeMax, 57.99f, 58f);

        // Standing on the bridge parents XCell to it, keeping it 1 unit right of the bridge for 20
        // frames. The Enemy, once moved off the bridge, has no parent.
        Put("XCell", At("Bridge").x + 1, 6.25f);
        Frames(1);
        Assert.Equal(Get("Bridge").transform, Get("XCell").transform.parent);
        Put("Enemy", At("Bridge").x - 1.5f, 4.75f);
        Frames(1);
        Put("Enemy", 20, 0);
        Frames(1);
        Assert.Null(Get("Enemy").transform.parent);
        for (int i = 0; i < 20; i++)
        {
            Frames(1);
            Assert.Equal(At("Bridge").x + 1, At("XCell").x, 3);
        }
    }

    [Fact]
    public void PlatformsRemovePlayerAndBossBullets()
    {
        Load("Level1");
        // A player bullet at (5, -1) and, in Level3, a boss bullet at (60, -11) are each gone
        // after one frame.
        GameObject shot = Spawn(Get("XCell").GetComponent<PlayerShoot>().bullet, new Vector3(5, -1, 0));
        Frames(1);
        Assert.True(shot == null);
        Load("Level3");
        GameObject lob = Spawn(Get("Boss").GetComponent<BossShoot>().bullet, new Vector3(60, -11, 0));
        Frames(1);
        Assert.True(lob == null);
    }

    [Fact]
    public void PlayerAnimatorShowsOneStateDeathFirst()
    {
        Load("Level1");
        Animator animator = Get("XCell").GetComponent<Animator>();
        // Each flag set adds a state that outranks the ones before it. After every frame exactly
        // one bool is true, the last flag set, so isDeath wins over all.
        string[] states = { "isStand", "isCrouch", "isMove", "isJump", "isCrouchDash", "isShoot", "isDeath" };
        void Shows(string state)
        {
            Frames(1);
            foreach (string s in states) Assert.Equal(s == state, animator.GetBool(s));
        }
        Shows("isStand");
        Game.isCrouch = true;
        Shows("isCrouch");
        Game.isMove = true;
        Shows("isMove");
        Game.isJump = true;
        Shows("isJump");
        Game.isCrouchDash = true;
        Shows("isCrouchDash");
        Game.isShoot = true;
        Shows("isShoot");
        Game.isDeath = true;
        Shows("isDeath");
    }
}
