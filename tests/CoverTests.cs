/*
 * Exercises the cover scene: free-mode unlocking by stars or by purchase, the mode panels, the
 * back key, the remove-ads shop and the scrolling info and tips. Tests change prefs or fields
 * directly, call the UI handlers, then run frames so that tweens finish before checking scales,
 * sprites and loaded scenes. Counts of named objects and ShopW components show that repeated input
 * opens only one dialog. Notification observers and Host.log show the side effects.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Free mode, the back key, the shop and panels, and tips.</summary>
public class CoverTests : SceneTest
{
    /// <summary>
    /// Gives three stars to each of the first levels, so five levels make the 15 stars free mode
    /// asks for.
    /// </summary>
    private static void GiveStars(int levels)
    {
        for (int level = 0; level < levels; level++) Main.GetSingle().GetNowLevelData(level).nowStars = 3;
    }

    [Fact]
    public void EnoughStarsUnlockFreeModeWhichStartsLevel100()
    {
        Open("gamecover");
        LockFreePanel panel = One<LockFreePanel>();
        GameObject freePanel = One<modeSelectContral>().freePanel;
        Host.Run(0.6f);
        Assert.Equal("$0.99", panel.needMoney.text);
        Assert.Equal("0/15", panel.needStar.text);

        // With 0 of 15 stars the unlock is refused and the free panel stays hidden.
        panel.unlockStarFreeMode();
        Assert.Equal(0, freeModeUnlockContral.GetIsFreeModeUnlock());
        Assert.False(freePanel.activeSelf);

        GiveStars(5);
        // The record is set before startPanel, so the high-score text set up during the unlock
        // shows 42.
        PlayerPrefs.SetInt("FreeModeRecord", 42);
        panel.startPanel();
        Assert.Equal("15/15", panel.needStar.text);
        panel.unlockStarFreeMode();
        Assert.Equal(1, freeModeUnlockContral.GetIsFreeModeUnlock());
        Assert.True(ModeInfo.GetSington().UnlockFreeMode());
        Assert.True(freePanel.activeSelf);
        Assert.Equal("42", freePanel.GetComponent<HighScore>().recordText.text);

        // Starting free mode loads Level100 within two seconds and stores IsFreeMode and
        // HaveEnteredFreeMode as 1.
        panel.goFreeMode();
        Host.Run(2);
        Assert.Equal("Level100", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("IsFreeMode"));
        Assert.Equal(1, PlayerPrefs.GetInt("HaveEnteredFreeMode"));
    }

    [Fact]
    public void TheUnpaidPurchaseUnlocksNothingAndOnlyTheStoresAnswerDoes()
    {
        Open("gamecover");
        LockFreePanel panel = One<LockFreePanel>();

        // Starting a purchase alone unlocks nothing; only BuySucceeded unlocks free mode and shows
        // its panel.
        panel.OnRealMoneyBuy();
        Host.Run(1);
        Assert.False(ModeInfo.GetSington().UnlockFreeMode());
        Assert.False(panel.freeModePanel.activeSelf);

        panel.BuySucceeded();
        Assert.True(ModeInfo.GetSington().UnlockFreeMode());
        Assert.True(panel.freeModePanel.activeSelf);
    }

    [Fact]
    public void AnUnlockedFreeModeOpensItsPanelAtStart()
    {
        // The FreeMode pref set before opening makes the scene start unlocked, with free mode
        // selected and its panel shown.
        PlayerPrefs.SetInt("FreeMode", 1);
        Open("gamecover");
        Assert.True(One<freeModeUnlockContral>().hasUnlock);
        Assert.True(One<LockFreePanel>().freeModePanel.activeSelf);
        Assert.Equal("freemode", One<modeSelectContral>().isSelectMode);
    }

    [Fact]
    public void TheModeButtonsSwapPanelsAndSprites()
    {
        Open("gamecover");
        modeSelectContral mode = One<modeSelectContral>();
        Image levelButton = mode.normalModeBtn.GetComponent<Image>(), freeButton = mode.freeModeBtn.GetComponent<Image>();
        Transform unlockPanel = Named("unlockPanel");
        Assert.True(mode.normalPanel.activeSelf);
        Assert.Equal("LevelModeSelected", levelButton.sprite.name);

        // While locked, the free-mode button opens the unlock panel instead of the free panel, but
        // still swaps both button sprites; a second click keeps it selected.
        mode.freeModeClick();
        Host.Run(0.5f);
        Assert.Equal(Vector3.one, unlockPanel.localScale);
        Assert.False(mode.freePanel.activeSelf);
        Assert.Equal("FreeModeSelected", freeButton.sprite.name);
        Assert.Equal("LevelModeNormal", levelButton.sprite.name);
        mode.freeModeClick();
        Assert.Equal("FreeModeSelected", freeButton.sprite.name);

        mode.LevelModeClick();
        Host.Run(0.5f);
        Assert.Equal(Vector3.zero, unlockPanel.localScale);
        // Once FreeMode is 1, the same button shows the free panel straight away.
        PlayerPrefs.SetInt("FreeMode", 1);
        mode.freeModeClick();
        Assert.True(mode.freePanel.activeSelf);

        One<freeModeUnlockContral>().clickLockButtoon();
        Host.Run(0.5f);
        Assert.Equal(Vector3.one, unlockPanel.localScale);
        One<freeModeUnlockContral>().closeLockPanel();
        Host.Run(0.5f);
        Assert.Equal(Vector3.zero, unlockPanel.localScale);
    }

    /// <summary>
    /// Counts every object with this name, whether or not Find would reach it.
    /// </summary>
    private static int Count(string name)
    {
        return System.Array.FindAll(Object.FindObjectsOfType<Transform>(), t => t.name == name).Length;
    }

    [Fact]
    public void TheBackKeyOpensOneExitDialogOutsideTheLevelAndLoading()
    {
        Open("gamecover");
        // Two back presses make only one exit dialog and one interstitial request.
        Host.Key(KeyCode.Escape);
        Host.Step();
        Host.Key(KeyCode.Escape);
        Host.Step();
        Assert.Equal(1, Count("ExitGame"));
        Assert.Single(Host.log.FindAll(line => line == "SDKManager.ShowInterstitialAds InterstitialHouseAd"));

        foreach (string scene in new[] { "Ingame", "Loading" })
        {
            // In the level and loading scenes the back key opens no exit dialog.
            Open(scene);
            Host.Key(KeyCode.Escape);
            Host.Step();
            Assert.Equal(0, Count("ExitGame"));
        }
    }

    /// <summary>
    /// Receives the SetAllUnchoosed notification and counts the calls; the method name matches the
    /// notification name it is registered for.
    /// </summary>
    private class Observer : MonoBehaviour
    {
        public int calls;
        private void SetAllUnchoosed(NotificationCenter.Notification note) { calls++; }
    }

    [Fact]
    public void TheRemoveAdButtonOpensOneShopThatHidesTheCoinAdderWhileOpen()
    {
        Open("gamecover");
        Observer observer = new GameObject("Observer").AddComponent<Observer>();
        NotificationCenter.DefaultCenter.AddObserver(observer, "SetAllUnchoosed");
        RemoveAdButton button = One<RemoveAdButton>();

        // Two releases post SetAllUnchoosed twice but open one shop, which shrinks CoinAdder and
        // Shopmove to zero.
        button.OnPointerUp(null);
        button.OnPointerUp(null);
        Host.Run(0.5f);
        Assert.Single(Object.FindObjectsOfType<ShopW>());
        Assert.Equal(2, observer.calls);
        Assert.Equal(Vector3.zero, Named("CoinAdder").localScale);
        Assert.Equal(Vector3.zero, Named("Shopmove").localScale);

        // With the other panels gone, a further release still leaves a single shop.
        Object.Destroy(GameObject.Find("DailyPanel"));
        Object.Destroy(GameObject.Find("FirstPurchase"));
        Object.Destroy(GameObject.Find("SettingPanel"));
        Host.Step();
        button.OnPointerUp(null);
        Assert.Single(Object.FindObjectsOfType<ShopW>());

        // Closing the shop brings CoinAdder back to full scale.
        Object.Destroy(One<ShopW>().gameObject);
        Host.Run(0.5f);
        Assert.Equal(Vector3.one, Named("CoinAdder").localScale);

        // In the level scene, opening the shop leaves Shopmove at full scale.
        Open("Ingame");
        One<RemoveAdButton>().OnPointerUp(null);
        Host.Run(0.5f);
        Assert.Equal(Vector3.one, Named("Shopmove").localScale);
    }

    [Fact]
    public void WithAdsOffTheButtonIsGreyAndDoesNothing()
    {
        // Switching the interstitial flag off before the scene loads greys the button (red 0.5),
        // and a release then opens no shop.
        SDKManager.Instance().isAdmobInterstitialOpen = false;
        Open("gamecover");
        RemoveAdButton button = One<RemoveAdButton>();
        Assert.Equal(0.5f, button.GetComponent<Image>().color.r);
        button.OnPointerUp(null);
        Host.Step();
        Assert.Empty(Object.FindObjectsOfType<ShopW>());
    }

    [Fact]
    public void InfosScrollForTheirLoopsThenHideAndRestartAfterTheWait()
    {
        Host.Open("gamecover");
        ScrollInfo scroll = One<ScrollInfo>();
        // Each info shows for 0.5 s, so 1.1 s reaches index 2 and a further 0.5 s wraps back to 0
        // with one loop left.
        scroll.infoSingleDuration = 0.5f;
        Host.Step();
        Assert.True(scroll.isScroll);
        Assert.Equal(0, scroll.currentInfoIndex);

        Host.Run(1.1f);
        Assert.Equal(2, scroll.currentInfoIndex);
        Host.Run(0.5f);
        Assert.Equal(0, scroll.currentInfoIndex);
        Assert.Equal(1, scroll.currentLoopInfoLeftCount);
        Assert.Equal(Vector3.zero, scroll.infoScrollTween[1].transform.localScale);
        // After the last loop scrolling stops and the root is hidden; about six seconds later it
        // starts again.
        Host.Run(1.5f);
        Assert.False(scroll.isScroll);
        Assert.Equal(Vector3.zero, scroll.root.localScale);

        Host.Run(6.1f);
        Assert.True(scroll.isScroll);
        Assert.Equal(Vector3.one, scroll.root.localScale);

        // A loop count of −1 keeps scrolling; calling ShowNextInfo and then BeginScorll still
        // leaves exactly one info visible.
        scroll.loopInfoCount = -1;
        scroll.BeginScorll();
        Host.Run(5);
        Assert.True(scroll.isScroll);
        scroll.ShowNextInfo();
        scroll.BeginScorll();
        Host.Run(0.4f);
        Assert.Single(System.Array.FindAll(scroll.infoScrollTween, tween => tween.transform.localScale == Vector3.one));
    }

    [Fact]
    public void ADelayedStartWaitsAndAStaticInfoShowsOneAtRandom()
    {
        Open("gamecover");
        ScrollInfo scroll = One<ScrollInfo>();
        scroll.EndScroll();
        scroll.randomShowScrollLeft = 100;
        // A one-second delay keeps scrolling off at 0.9 s and turns it on by 1.1 s.
        scroll.BeginScorllWithDelay(1);
        Host.Run(0.9f);
        Assert.False(scroll.isScroll);
        Host.Run(0.2f);
        Assert.True(scroll.isScroll);

        Restart("Boot");
        Host.Open("gamecover");
        scroll = One<ScrollInfo>();
        // With stateThereAnyway, the component turns itself off and shows one info chosen at
        // random instead of scrolling.
        scroll.stateThereAnyway = true;
        Host.Run(3);
        Assert.False(scroll.enabled);
        Assert.False(scroll.isScroll);
        Assert.Single(System.Array.FindAll(scroll.infoScrollTween, tween => tween.transform.localScale == Vector3.one));

        // ShowTip sets the text and tweens the Tip object to full scale within half a second.
        One<MenuTipInfo>().ShowTip("Park in the zone");
        Host.Run(0.5f);
        Assert.Equal("Park in the zone", One<MenuTipInfo>().infoTextMesh.text);
        Assert.Equal(Vector3.one, Named("Tip").localScale);
    }
}
