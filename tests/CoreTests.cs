/*
 * Checks start-up, the saved game data, the coin balance, and the music and sound switches on the
 * cover scene. Each test opens a scene, calls the Main singleton or a UI component straight away,
 * and reads back the saved records, prefs and audio state. Restart reloads a scene while keeping
 * prefs and saved data, so the tests can show that values survive. Host.log records audio and SDK
 * calls, so the tests can check which sounds played.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Start, game data, coins, music and sound.</summary>
public class CoreTests : SceneTest
{
    [Fact]
    public void BootOpensTheCoverWithOneMainAndTheLevelList()
    {
        // Boot must go on to gamecover within one step, leaving a single Main with zero coins,
        // boat index 0 and music on, and 41 level items.
        Open("Boot");
        Host.Step();

        Assert.Equal("gamecover", Application.loadedLevelName);
        Assert.Single(Object.FindObjectsOfType<Main>());
        Assert.Equal(0, Main.main.nowBoatIndex);
        Assert.Equal(0, Main.main.coin);
        Assert.True(Main.main.isMusicOn);
        LevelItem[] items = One<LevelSelectCtrl>().leveItems;
        Assert.Equal(41, items.Length);
        Assert.Contains("40", Host.log);
    }

    [Fact]
    public void LoadBoatDataReadsTheFourthCharacterOfNowcar()
    {
        Open("gamecover");
        // The boat index is the digit at index 3 of nowcar: "car3" gives 3.
        Main.main.GetUserData().nowcar = "car3";
        Main.main.LoadBoatData();
        Assert.Equal(3, Main.main.nowBoatIndex);
    }

    [Fact]
    public void SavedStarsMoneyAndUnlockSurviveARestart()
    {
        Open("gamecover");
        Assert.Equal(41, Main.main.GetKeysBySchema("LevelData").Count);
        Assert.False(Main.main.GetNowLevelData(2).isunlcok);
        Main.main.GetNowLevelData(2).nowStars = 2;
        Main.main.GetNowLevelData(2).isunlcok = true;
        Main.main.GetUserData().money = 700;

        Restart("gamecover");

        // Init returning true after the restart shows the saved data loads again; stars, the
        // unlock and money 700 come back from it.
        Assert.True(GDEDataManager.Init("gde_data"));
        Assert.Equal(2, Main.main.GetNowLevelData(2).nowStars);
        Assert.True(Main.main.GetNowLevelData(2).isunlcok);
        Assert.Equal(2, Main.main.getNowStarNumber());
        Assert.Equal(700, Main.main.coin);
        Assert.False(One<LevelSelectCtrl>().leveItems[2].lockFlag);
    }

    [Fact]
    public void CoinsAndSavedMoneyMoveTogetherAndTheCounterRefreshes()
    {
        Open("gamecover");
        Text counter = One<GameCoins>().GetComponent<Text>();

        // Gaining coins updates both the balance and the saved money, refreshes the counter text
        // and plays GainCoin at volume 1.
        Main.main.GainCoin(300);
        Assert.Equal(300, Main.main.coin);
        Assert.Equal(300, Main.main.GetUserData().money);
        Assert.Equal("300", counter.text);
        Assert.Contains("AudioController.Play GainCoin volume 1", Host.log);

        // With false as the second argument the payment logs nothing about PayCoins; EnoughtCoin
        // is inclusive, so a balance of 200 covers 200 but not 201.
        Assert.True(Main.main.PayCoins(100, false));
        Assert.Equal(200, Main.main.coin);
        Assert.Equal(200, Main.main.GetUserData().money);
        Assert.Equal("200", counter.text);
        Assert.DoesNotContain(Host.log, line => line.Contains("PayCoins"));
        Assert.True(Main.main.EnoughtCoin(200));
        Assert.False(Main.main.EnoughtCoin(201));
    }

    [Fact]
    public void APaymentAboveTheBalanceChangesNothing()
    {
        Open("gamecover");
        Main.main.GainCoin(50, false);

        // Paying 51 out of 50 fails and changes nothing; neither the silent gain nor the refused
        // payment plays audio.
        Assert.False(Main.main.PayCoins(51));
        Assert.Equal(50, Main.main.coin);
        Assert.Equal(50, Main.main.GetUserData().money);
        Assert.Empty(Host.log.FindAll(line => line.Contains("AudioController")));
    }

    [Fact]
    public void TheMusicSwitchIsSavedSilencesTheMusicAndIsReadBack()
    {
        Open("gamecover");
        Setting setting = One<Setting>();
        AudioSource[] tracks = BgMusicControl.GetInstance().bgMusics;
        Host.Step();
        Assert.True(tracks[1].isPlaying);

        // Music off is stored as the string "False", sets MusicVolume to 0, stops track 1 and
        // swaps the switch sprites.
        setting.music.OnClick();
        Assert.False(Main.main.isMusicOn);
        Assert.Equal("False", PlayerPrefs.GetString("isMusicOn"));
        Assert.Equal(0, PersistentAudioSettings.MusicVolume);
        Assert.False(tracks[1].isPlaying);
        Assert.True(setting.music.closeSprite.enabled);
        Assert.False(setting.music.openSprite.enabled);

        setting.sound.OnClick();
        Assert.Equal("False", PlayerPrefs.GetString("isSoundOn"));
        Assert.Equal(0, PersistentAudioSettings.MixerVolume);

        // After a restart, both switches read back as off and the music does not start.
        Restart("gamecover");
        setting = One<Setting>();
        Assert.False(Main.main.isMusicOn);
        Assert.False(setting.music.isOn);
        Assert.False(setting.sound.isOn);
        Host.Step();
        Assert.False(BgMusicControl.GetInstance().bgMusics[1].isPlaying);

        setting.music.OnClick();
        Assert.Equal("True", PlayerPrefs.GetString("isMusicOn"));
        Assert.Equal(1, PersistentAudioSettings.MusicVolume);
        Assert.True(BgMusicControl.GetInstance().bgMusics[1].isPlaying);
    }

    [Fact]
    public void TheSettingPanelTweensOpenAndShut()
    {
        Open("gamecover");
        Setting setting = One<Setting>();
        Transform panel = Named("Setting").GetChild(2);

        // Each Toggle tweens panel 2 of Setting within half a second: first to full scale, then to
        // zero, which clears isInShow.
        setting.Toggle();
        Host.Run(0.5f);
        Assert.Equal(Vector3.one, panel.localScale);

        setting.Toggle();
        Host.Run(0.5f);
        Assert.Equal(Vector3.zero, panel.localScale);
        Assert.False(setting.isInShow);

        // Destroying the panel widget shrinks the settings button to zero.
        Object.Destroy(One<SettingPanelW>().gameObject);
        Host.Run(0.5f);
        Assert.Equal(Vector3.zero, Named("SettingButton").localScale);
    }
}
