/*
 * Checks the menu, pause, story and boss-health UI by invoking buttons' onClick listeners through
 * Play.Click. The assertions read the scene name, Time.timeScale and GameManager state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void StartButtonLoadsTheStoryAtFullSpeed()
    {
        Load("Demo");
        // Zeroing timeScale first shows that the start button sets it back to 1. The scene change
        // shows only after a frame because LoadScene takes effect at frame end.
        Time.timeScale = 0;
        Click("StartButton");
        Frames(1);
        Assert.Equal("Begin", Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EscapePausesEverythingUntilContinue()
    {
        Load("Level1");
        Frames(1, KeyCode.J);
        // J is held the frame before Escape. While paused, timeScale is 0 and ShootOK is false.
        // Continue restores Play, timeScale 1 and ShootOK, and PauseMenu can no longer be found.
        Frames(1, KeyCode.Escape);
        Frames(20);
        Assert.True(Get("PauseMenu").activeSelf);
        Assert.Equal(GameManager.GameState.Pause, Game.NowState);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Game.ShootOK);
        Click("ContinueButton");
        Frames(10);
        Assert.Null(Get("PauseMenu"));
        Assert.Equal(GameManager.GameState.Play, Game.NowState);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Game.ShootOK);
    }

    [Fact]
    public void MenuButtonsRetryGoHomeSkipAndQuit()
    {
        Load("Level1");
        // Retry puts XCell back from x 5 to its start at (0, 1.5). ExitButton raises
        // Application.quitting, seen by the handler here without running a frame.
        Put("XCell", 5, 1.5f);
        Frames(1, KeyCode.Escape);
        Click("RetryButton");
        Frames(1);
        Assert.Equal(new Vector3(0, 1.5f, 0), At("XCell"));
        Assert.Equal(GameManager.GameState.Play, Game.NowState);
        Frames(1, KeyCode.Escape);
        Click("GotoMain");
        Frames(1);
        Assert.Equal("Demo", Scene);
        bool quit = false;
        Application.quitting += () => quit = true;
        Frames(1, KeyCode.Escape);
        Click("ExitButton");
        Assert.True(quit);
        // Go hides the Begin object and restores timeScale at once, with no frame run.
        Load("Begin");
        Time.timeScale = 0;
        Click("Go");
        Assert.Null(Get("Begin"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SlidersFollowTheBossesHealth()
    {
        Load("Demo");
        Slider bossBar = Get("UIManager").GetComponent<UIManager>().BossHP;
        // The boss slider follows BossHP but stays hidden until isChecked is set, then hides again
        // once BossHP reaches 0. The FinalHP slider just mirrors FinalHP.
        Game.BossHP = 40;
        Game.FinalHP = 70;
        Frames(1);
        Assert.False(bossBar.gameObject.activeSelf);
        Assert.Equal(40, bossBar.value);
        Assert.Equal(70, Get("FinalHP").GetComponent<Slider>().value);
        Game.isChecked = true;
        Frames(1);
        Assert.True(bossBar.gameObject.activeSelf);
        Game.BossHP = 0;
        Frames(1);
        Assert.False(bossBar.gameObject.activeSelf);
    }

    [Fact]
    public void StoryButtonsStepThePanelsThenLoadLevel1()
    {
        Load("Begin");
        Assert.Null(Get("y2"));
        // Each y button removes panel a i and shows a i+1; y5 loads Level1 at the end of the next
        // frame.
        for (int i = 1; i <= 4; i++)
        {
            Click("y" + i);
            Assert.Null(Get("a" + i));
            Assert.NotNull(Get("a" + (i + 1)));
        }
        Click("y5");
        Frames(1);
        Assert.Equal("Level1", Scene);
    }
}
