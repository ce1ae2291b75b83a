/*
 * Tests the win menu, the pause menu and the game-over menu as a level's GameRunCtrl brings them
 * up. The Win helper sets the passed star count and the time left, sets iswin, and steps one frame
 * so the run shows the win menu. The tests then check coins, saved stars, unlocks, star effect
 * timing, button enabling around dialogs, and Time.timeScale as menus show and hide, advancing
 * Host time between checks.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The win menu, pause and game over, as the level's run starts them.</summary>
public class MenuTests : SceneTest
{
    /// <summary>
    /// Winning needs Ingame already open, so the fields are set on its GameRunCtrl before the
    /// single Step.
    /// </summary>
    private static GameRunCtrl Win(int passed, float timeLeft)
    {
        Open("Ingame");
        GameRunCtrl run = GameRunCtrl.GetSingle();
        run.trigerStarNums = passed;
        run.gameTime = timeLeft;
        run.iswin = true;
        Host.Step();
        return run;
    }

    [Fact]
    public void WinningPlaysTheStarsPaysSavesAndUnlocksTheNextLevel()
    {
        Win(3, 12.37f);
        WinMenu menu = One<WinMenu>();

        // With 3 stars and 12.37 s left on a fresh save, the coins come to 1897.
        Assert.Equal(1897, Main.main.coin);
        Assert.Equal("1897", menu.totalCashText.text);
        Assert.Equal(3, Main.main.GetNowLevelData(1).nowStars);
        Assert.True(Main.main.GetNowLevelData(2).isunlcok);
        // The star effects start in turn: the first by 0.45 s, the second by 0.85 s and the third
        // by 1.25 s.
        Host.Run(0.45f);
        Assert.True(menu.starEffect[0].isPlaying);
        Assert.False(menu.starEffect[1].isPlaying);
        Host.Run(0.4f);
        Assert.True(menu.starEffect[1].isPlaying);
        Assert.False(menu.starEffect[2].isPlaying);
        Host.Run(0.4f);
        Assert.True(menu.starEffect[2].isPlaying);
        Assert.Equal(Vector3.one, Named("WinMenu1").localScale);
        Host.Run(1.2f);
        // By 2.45 s WinMenu1 has shrunk to zero, and every level button is enabled at full scale.
        Assert.Equal(Vector3.zero, Named("WinMenu1").localScale);
        Assert.True(menu.levelButtons.TrueForAll(button => button.enabled && button.transform.lossyScale == Vector3.one));

        // Hide sets Time.timeScale back to 1 even when TimeManager.scale is 0.
        TimeManager.scale = 0;
        menu.Hide();
        Assert.Equal(1, Time.timeScale);
        Host.Open("gamecover");
        Host.Run(2 / 60f);
        // The saved win counts toward the cover's star total.
        One<LevelSelectCtrl>().getstarCount();
        Assert.Equal(3, Main.main.nowStarCount);
    }

    [Theory]
    [InlineData(2, 1, false, 0, 2)]
    [InlineData(-1, 1, false, 120, 1)]
    [InlineData(0, 2, true, 340, 2)]
    public void OnlyNewStarsPayAndTheBetterGradeIsKept(int oldStars, int passed, bool awardLevel, int coins, int savedStars)
    {
        // The earlier grade is written before Ingame opens, and eatMoneyTotal is set after Open
        // but before the first frame. With 2 old stars and 1 passed, no coins are paid and 2 stars
        // are kept.
        Main.GetSingle().GetNowLevelData(1).nowStars = oldStars;
        Main.main.nowlevelIsAwardLevel = awardLevel;
        Host.Open("Ingame");
        GameRunCtrl.GetSingle().eatMoneyTotal = 100;
        Host.Step();
        GameRunCtrl run = GameRunCtrl.GetSingle();
        run.trigerStarNums = passed;
        run.gameTime = 0;
        run.iswin = true;
        Host.Step();

        Assert.Equal(coins, Main.main.coin);
        Assert.Equal(savedStars, Main.main.GetNowLevelData(1).nowStars);
    }

    [Fact]
    public void AnAffordableBoatOpensTheDialogWithTheButtonsOffUntilItCloses()
    {
        // With 5000 extra coins the boat is affordable. The buttons stay disabled until OnOk
        // closes the dialog, which is gone one frame later.
        Main.GetSingle().GainCoin(5000, false);
        Win(0, 0);
        WinMenu menu = One<WinMenu>();
        Assert.False(menu.levelButtons[0].enabled);

        Host.Run(2.1f);
        Dialog dialog = One<Dialog>();
        Assert.Equal("You have enough cash to buy Speed Boat now.", dialog.messageText.text);
        dialog.OnOk();
        Assert.True(menu.levelButtons[0].enabled);
        Host.Step();
        Assert.Empty(Object.FindObjectsOfType<Dialog>());
    }

    /// <summary>
    /// Finds the pause or game-over instance by isGameOverMenu, or returns null if there is none.
    /// </summary>
    private static pausemenu Menu(bool gameOver)
    {
        foreach (pausemenu menu in Object.FindObjectsOfType<pausemenu>())
            if (menu.isGameOverMenu == gameOver) return menu;
        return null;
    }

    [Fact]
    public void PauseStopsTimeAndHideRestartsItThenDeactivatesTheMenu()
    {
        Open("Ingame");
        pausemenu pause = Menu(false);
        Assert.True(pause.skipbutton.activeSelf);

        pause.Show();
        Assert.Equal(0, Time.timeScale);
        // While the menu is paused, 0.5 s of Host time leaves gameTime unchanged.
        float timeLeft = GameRunCtrl.GetSingle().gameTime;
        Host.Run(0.5f);
        Assert.Equal(Vector3.one, pause.root.localScale);
        Assert.Equal(timeLeft, GameRunCtrl.GetSingle().gameTime);

        pause.Hide();
        Assert.Equal(1, Time.timeScale);
        Host.Run(0.5f);
        pause.Show();
        Host.Run(1);
        Assert.True(pause.gameObject.activeSelf);

        // After Hide the menu object stays active through 0.9 s and is inactive by 1.1 s.
        pause.Hide();
        Host.Run(0.9f);
        Assert.True(pause.gameObject.activeSelf);
        Host.Run(0.2f);
        Assert.False(pause.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(39, true)]
    [InlineData(40, false)]
    public void TheSkipButtonHidesOnlyOnTheLastLevelWhoseWinStillPaysAndSaves(int level, bool skip)
    {
        // The level is set in both Main and the user data, so the win applies to it. Level 40
        // hides the skip button, yet both levels 39 and 40 save 3 stars and pay coins.
        Main.GetSingle().nowlevel = Main.main.GetUserData().nowlevel = level;
        Win(3, 1);
        Assert.Equal(skip, Menu(false).skipbutton.activeSelf);
        Assert.Equal(3, Main.main.GetNowLevelData(level).nowStars);
        Assert.True(Main.main.coin > 125);
    }

    [Fact]
    public void RunningOutOfTimeLosesAndSuggestsANewJetSkiWhenRecordDeathSaysSo()
    {
        // With deathCount at 2, running out of 0.5 s of time raises it to 3, shows the game-over
        // menu at time scale 0, and brings the jet ski dialog 2.1 s later.
        BoatUnlockPrices.GetInstance().deathCount = 2;
        Open("Ingame");
        pausemenu gameOver = Menu(true);
        GameRunCtrl.GetSingle().gameTime = 0.5f;

        Host.Run(0.6f);
        Assert.True(GameRunCtrl.GetSingle().isLose);
        Assert.True(gameOver.menuStateInShowState);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(3, BoatUnlockPrices.GetInstance().deathCount);
        Assert.False(gameOver.levelButtons[0].enabled);

        Host.Run(2.1f);
        Dialog dialog = One<Dialog>();
        Assert.Equal("You'd better buy a new jet ski to try again.", dialog.messageText.text);
        Assert.Contains("AudioController.Play LoseData volume 1", Host.log);
        dialog.OnOk();
        Assert.True(gameOver.levelButtons[0].enabled);

        // A second loss after the restart raises the saved count to 4, which shows no dialog and
        // leaves the buttons enabled.
        Restart("Ingame");
        GameRunCtrl.GetSingle().gameTime = 0.1f;
        Host.Run(3);
        Assert.Equal(4, BoatUnlockPrices.GetInstance().deathCount);
        Assert.Empty(Object.FindObjectsOfType<Dialog>());
        Assert.True(Menu(true).levelButtons[0].enabled);
    }
}
