/*
 * Checks player movement, damage, level progression, respawn, the maze and shooting, reaching each
 * scene's player by name (XCell, BCell, TCell, Player). The theories rerun one body per scene, so
 * every player variant must meet the same frame-counted checks at 0.05 s a frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class PlayerTests
{
    [Theory]
    [InlineData("Level1", "XCell", -4, 4.5f)]
    [InlineData("Level2", "BCell", -30, -60)]
    [InlineData("Level3", "TCell", 30, -6.5f)]
    public void KeysMoveJumpTwiceAndClimbLadders(string scene, string name, float ladderX, float ladderY)
    {
        Load(scene);
        Rigidbody2D body = Get(name).GetComponent<Rigidbody2D>();
        // D and A set horizontal velocity to 6 or -6 and turn the player to eulerAngles.y 0 or
        // 180. A frame without a key stops it, and while isDeath is set keys are ignored.
        Frames(1, KeyCode.D);
        Assert.Equal(6, body.velocity.x);
        Assert.Equal(0, Get(name).transform.eulerAngles.y);
        Frames(1, KeyCode.A);
        Assert.Equal(-6, body.velocity.x);
        Assert.Equal(180, Get(name).transform.eulerAngles.y);
        Frames(1);
        Assert.Equal(0, body.velocity.x);
        Game.isDeath = true;
        Frames(1, KeyCode.D);
        Assert.Equal(0, body.velocity.x);
        Game.isDeath = false;

        // Space sets velocity.y to 8 twice with a free frame between. The third press is refused,
        // so velocity.y stays below 8, and 60 frames later the player has landed with JumpOK and
        // isOnGround set.
        Frames(1, KeyCode.Space);
        Assert.Equal(8, body.velocity.y);
        Frames(1);
        Frames(1, KeyCode.Space);
        Assert.Equal(8, body.velocity.y);
        Frames(1);
        Frames(1, KeyCode.Space);
        Assert.True(body.velocity.y < 8);
        Frames(60);
        Assert.True(Game.JumpOK && Game.isOnGround);

        // On the ladder gravityScale is 0, W and S give vertical velocity of 6 or -6, and no key
        // stops it. Five units to the right, gravityScale returns to 1.
        Put(name, ladderX, ladderY);
        Frames(1);
        Assert.Equal(0, body.gravityScale);
        Frames(1, KeyCode.W);
        Assert.Equal(6, body.velocity.y);
        Frames(1);
        Assert.Equal(0, body.velocity.y);
        Frames(1, KeyCode.S);
        Assert.Equal(-6, body.velocity.y);
        Put(name, ladderX + 5, ladderY);
        Frames(1);
        Assert.Equal(1, body.gravityScale);
    }

    [Fact]
    public void BulletsEnemiesTrapsAndTheVoidHurt()
    {
        Load("Level1");
        // An enemy bullet spawned on XCell costs one HP and is removed.
        Game.PlayerHP = 3;
        Spawn(Get("Shooter").GetComponent<EnemyShoot>().bullet, At("XCell"));
        Frames(1);
        Assert.Equal(2, Game.PlayerHP);
        Assert.Equal(0, Count("EnemyBullet(Clone)"));

        // Touching Enemy while muteki costs nothing. After a frame away at x 0, touching it
        // without muteki takes PlayerHP from 2 to 0 and sets isDeath, which stays set after HP is
        // put back to 1.
        Game.isMuteki = true;
        Put("XCell", At("Enemy").x + 0.5f, 1.5f);
        Frames(1);
        Assert.Equal(2, Game.PlayerHP);
        Game.isMuteki = false;
        Put("XCell", 0, 1.5f);
        Frames(1);
        Put("XCell", At("Enemy").x + 0.5f, 1.5f);
        Frames(1);
        Assert.Equal(0, Game.PlayerHP);
        Assert.True(Game.isDeath);
        Game.PlayerHP = 1;
        Frames(1);
        Assert.True(Game.isDeath);

        // The trap kills even through muteki, and so does x 200, past the level.
        Game.isMuteki = true;
        Put("XCell", At("Trap").x, 1.5f);
        Frames(1);
        Assert.Equal(0, Game.PlayerHP);
        Game.PlayerHP = 1;
        Put("XCell", 200, 1.5f);
        Frames(1);
        Assert.Equal(0, Game.PlayerHP);

        // A boss bullet on TCell leaves PlayerHP at -9 after Load's reset, sets isDeath and is
        // removed.
        Load("Level3");
        Spawn(Get("Boss").GetComponent<BossShoot>().bullet, At("TCell"));
        Frames(1);
        Assert.Equal(-9, Game.PlayerHP);
        Assert.True(Game.isDeath);
        Assert.Equal(0, Count("BossBullet(Clone)"));
    }

    [Fact]
    public void FinishesKeysAndBossesLeadThroughTheLevels()
    {
        Load("Level1");
        // Reaching x 65 in Level1 enters Maze, and (10, 10) in Maze leads to Level2. With GotKey3
        // already set, visiting x -60 and -55 collects keys 1 and 2, so x -68 opens Level3.
        Put("XCell", 65, 1.5f);
        Frames(1);
        Assert.Equal("Maze", Scene);
        Put("Player", 10, 10);
        Frames(1);
        Assert.Equal("Level2", Scene);
        Game.GotKey3 = true;
        Put("BCell", -60, -64);
        Frames(1);
        Put("BCell", -55, -64);
        Frames(1);
        Assert.True(Game.GotKey1 && Game.GotKey2);
        Assert.Equal("Level2", Scene);
        Put("BCell", -68, -64);
        Frames(1);
        Assert.Equal("Level3", Scene);
        // With BossHP at 0, the Finish at (90.4, -8.5) leads to Level4, and FinalHP 0 there leads
        // to Win.
        Frames(1);
        Game.BossHP = 0;
        Frames(3);
        Put("TCell", 90.4f, -8.5f);
        Frames(1);
        Assert.Equal("Level4", Scene);
        Frames(1);
        Game.FinalHP = 0;
        Frames(1);
        Assert.Equal("Win", Scene);
    }

    [Fact]
    public void RebirthRespawnsAtTheCheckpointOrRestarts()
    {
        Load("Level1");
        // Passing x 10 sets a checkpoint. Dying sends XCell back there with GotKey1 kept, isDeath
        // cleared, JumpOK set and PlayerHP 1. Once isChecked is cleared, death reloads the level,
        // putting XCell at (0, 1.5) and GotKey1 back to false.
        Put("XCell", 10, 1.5f);
        Frames(1);
        Put("XCell", 3, 1.5f);
        Game.GotKey1 = true;
        Die("XCell");
        Assert.Equal(new Vector3(10, 1.5f, 0), At("XCell"));
        Assert.True(Game.GotKey1 && !Game.isDeath && Game.JumpOK && Game.PlayerHP == 1);
        Game.isChecked = false;
        Put("XCell", 3, 1.5f);
        Die("XCell");
        Frames(1);
        Assert.Equal(new Vector3(0, 1.5f, 0), At("XCell"));
        Assert.False(Game.GotKey1 || Game.isDeath);

        Load("Level2");
        // Level2 respawns put BCell at z -9: isCheck2 gives (63, -55) and isCheck1 gives (-72,
        // -64). With neither set, a reload starts at (-72, -64, 0) with isCheck1 set again.
        Game.isCheck2 = true;
        Die("BCell");
        Assert.Equal(new Vector3(63, -55, -9), At("BCell"));
        Game.isCheck2 = false;
        Game.isCheck1 = true;
        Put("BCell", -50, -64);
        Die("BCell");
        Assert.Equal(new Vector3(-72, -64, -9), At("BCell"));
        Game.isCheck1 = false;
        Die("BCell");
        Frames(1);
        Assert.Equal(new Vector3(-72, -64, 0), At("BCell"));
        Assert.True(Game.isCheck1 && Game.PlayerHP == 1);

        Load("Level3");
        // Level3 respawns at (45, -8.5) after isChecked and otherwise reloads to (55, -8.5).
        // Level4 respawns at (-18, -7) with no reload.
        Game.isChecked = true;
        Die("TCell");
        Assert.Equal(new Vector3(45, -8.5f, 0), At("TCell"));
        Game.isChecked = false;
        Put("TCell", 50, -8.5f);
        Die("TCell");
        Frames(1);
        Assert.Equal(new Vector3(55, -8.5f, 0), At("TCell"));

        Load("Level4");
        Put("TCell", -10, -7);
        Die("TCell");
        Assert.Equal(new Vector3(-18, -7, 0), At("TCell"));
        Assert.False(Game.isDeath);
    }

    [Fact]
    public void MazeWalksFourWaysAndItemsPauseUntilQuit()
    {
        Load("Maze");
        Rigidbody2D body = Get("Player").GetComponent<Rigidbody2D>();
        // Each maze key gives a velocity of 6 along its own axis, and a keyless frame zeroes both
        // components.
        foreach (var (key, x, y) in new[] { (KeyCode.D, 6, 0), (KeyCode.W, 0, 6), (KeyCode.A, -6, 0), (KeyCode.S, 0, -6) })
        {
            Frames(1, key);
            Assert.Equal(new Vector2(x, y), body.velocity);
            Frames(1);
            Assert.Equal(new Vector2(0, 0), body.velocity);
        }
        Maze maze = Get("Player").GetComponent<Maze>();
        Image[] recalls = { maze.Recall1, maze.Recall2, maze.Recall3, maze.Recall4 };
        // Touching Item i shows Recall i and sets timeScale to 0; clicking quit i hides it and
        // sets timeScale back to 1.
        for (int i = 1; i <= 4; i++)
        {
            Put("Player", At("Item" + i).x, At("Item" + i).y);
            Frames(1);
            Assert.True(recalls[i - 1].gameObject.activeSelf);
            Assert.Equal(0, Time.timeScale);
            Click("quit" + i);
            Assert.False(recalls[i - 1].gameObject.activeSelf);
            Assert.Equal(1, Time.timeScale);
        }
    }

    [Theory]
    [InlineData("Level1", "XCell")]
    [InlineData("Level2", "BCell")]
    [InlineData("Level4", "TCell")]
    public void JFiresABulletAheadEveryHalfSecond(string scene, string name)
    {
        Load(scene);
        // The first bullet spawns 1 unit ahead and moves one unit per two frames. J held two
        // frames later falls inside the cooldown and spawns nothing.
        float x = At(name).x;
        Frames(1, KeyCode.J);
        GameObject first = Get("PlayerBullet(Clone)");
        Assert.Equal(x + 1, first.transform.position.x);
        Frames(1);
        Frames(1, KeyCode.J);
        Assert.Equal(1, Count("PlayerBullet(Clone)"));
        Assert.Equal(x + 2, first.transform.position.x, 3);
        // A turns the player left. Ten frames (0.5 s) after the first shot, J fires a bullet 1
        // unit to the left that moves at the same pace. The first bullet is gone 51 frames after
        // its spawn frame.
        Frames(1, KeyCode.A);
        Frames(7);
        x = At(name).x;
        Frames(1, KeyCode.J);
        Transform second = Object.FindObjectsOfType(typeof(PlayerBullet)).Cast<PlayerBullet>().Single(b => b.gameObject != first).transform;
        Assert.Equal(x - 1, second.position.x);
        Frames(2);
        Assert.Equal(x - 2, second.position.x, 3);
        Frames(38);
        Assert.True(first == null);
    }
}
