/*
 * Tests the level select on the cover scene and the loading scene that follows it. The
 * OpenCoverWithStars helper writes stars and unlock flags into Main's per-level data before the
 * first frames run, so LevelSelectCtrl builds its items from those values. Each test then clicks
 * or selects items, or calls Loading.LoadScene, and advances Host time to check the highlight, the
 * stored level and the scene change from gamecover to Loading to Ingame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level select and loading.</summary>
public class LevelSelectTests : SceneTest
{
    /// <summary>
    /// Marks levels 0 to n-1 unlocked with the given star counts, then advances 2/60 s so the
    /// selector fills leveItems from that data.
    /// </summary>
    private static LevelItem[] OpenCoverWithStars(params int[] stars)
    {
        Host.Open("gamecover");
        for (int level = 0; level < stars.Length; level++)
        {
            Main.GetSingle().GetNowLevelData(level).nowStars = stars[level];
            Main.main.GetNowLevelData(level).isunlcok = true;
        }
        Host.Run(2 / 60f);
        return One<LevelSelectCtrl>().leveItems;
    }

    [Fact]
    public void OneItemPerLevelWithItsStarsAndLockAndAnUnlockedOneLoadsTheLevel()
    {
        // Levels 0 and 1 get 0 and 2 stars and are unlocked, while level 2 is left locked.
        LevelItem[] items = OpenCoverWithStars(0, 2);

        for (int level = 0; level < items.Length; level++) Assert.Equal(level, items[level].level);
        // A grade of 2 lights star2 and leaves star3 dark.
        Assert.Equal(2, items[1].grade);
        Assert.Equal("StarLight", items[1].star2.sprite.name);
        Assert.Equal("StarDark", items[1].star3.sprite.name);
        Assert.False(items[1].lockFlag);
        Assert.True(items[2].lockFlag);
        // A locked item hides its level number text.
        Assert.False(items[2].levelnumText.enabled);

        // One step after the click the Loading scene is open, and the chosen level is stored in
        // both Main and the user data; two seconds later Ingame is open.
        items[1].clickLevel();
        Host.Step();
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.Equal(1, Main.main.nowlevel);
        Assert.Equal(1, Main.main.GetUserData().nowlevel);
        Host.Run(2);
        Assert.Equal("Ingame", Application.loadedLevelName);
    }

    [Fact]
    public void ALockedItemIgnoresClicksAndSelection()
    {
        LevelItem[] items = OpenCoverWithStars();

        // No stars are set here, so item 5 is locked while item 1 can still be selected.
        items[5].clickLevel();
        items[5].isselected();
        Host.Step();
        Assert.Equal("gamecover", Application.loadedLevelName);
        // The click on the locked item leaves nowlevel at 1.
        Assert.Equal(1, Main.main.nowlevel);
        Assert.False(items[5].levelbg.gameObject.activeSelf);

        items[1].isselected();
        Assert.True(items[1].levelbg.gameObject.activeSelf);
    }

    [Fact]
    public void TheFirstTapHighlightsAndTheSecondTapLoads()
    {
        LevelItem[] items = OpenCoverWithStars(0, 0, 0);
        LevelSelectCtrl select = One<LevelSelectCtrl>();

        // A first tap only highlights the item, yet it already writes level 2 to the user data.
        select.OnLevel(items[2]);
        Host.Step();
        Assert.Equal("gamecover", Application.loadedLevelName);
        Assert.True(items[2].levelbg.gameObject.activeSelf);
        Assert.False(items[0].levelbg.gameObject.activeSelf);
        Assert.Equal(2, Main.main.GetUserData().nowlevel);

        // Tapping a different item moves the highlight, and the previous one turns off.
        select.OnLevel(items[1]);
        Assert.True(items[1].levelbg.gameObject.activeSelf);
        Assert.False(items[2].levelbg.gameObject.activeSelf);

        // A second tap on the item that is already highlighted loads the level.
        select.OnLevel(items[1]);
        Host.Step();
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Fact]
    public void StarTotalsStopAtTheFirstLockedLevel()
    {
        // Levels 0 to 3 are unlocked with 3, 2, -1 and 1 stars, while level 5 gets 3 stars but
        // stays locked, as does level 4.
        OpenCoverWithStars(3, 2, -1, 1);
        Main.main.GetNowLevelData(5).nowStars = 3;
        // The restart checks that the total comes from saved data. The expected 6 is 3+2+1: the -1
        // adds nothing, and level 5 lies past locked level 4.
        Restart("gamecover");

        One<LevelSelectCtrl>().getstarCount();
        Assert.Equal(6, Main.main.nowStarCount);
    }

    [Fact]
    public void LevelNumbersShowWithoutLeadingZeros()
    {
        LevelItem item = OpenCoverWithStars()[0];

        // 42 is split into the digit sprites "4" and "2".
        item.SetLevelNumber(42, item.numberSpritArray);
        Assert.Equal("4", item.levelNumImage[0].sprite.name);
        Assert.Equal("2", item.levelNumImage[1].sprite.name);

        // A one-digit number hides the tens image's parent and shows the digit in the units image.
        item.SetLevelNumber(7, item.numberSpritArray);
        Assert.False(item.levelNumImage[0].transform.parent.gameObject.activeSelf);
        Assert.Equal("7", item.levelNumImage[1].sprite.name);
    }

    [Fact]
    public void AsyncLoadingWaitsASecondThenTheBarFollowsTheProgress()
    {
        Open("gamecover");
        Loading.LoadScene("Ingame", "Loading");
        Host.Step();
        Assert.Equal("Loading", Application.loadedLevelName);
        Image bar = One<Loading>().fillImage;

        // The bar stays at 0 for the first 0.9 s, is part filled by 1.2 s, and Ingame is open by
        // 1.7 s.
        Host.Run(0.9f);
        Assert.Equal(0, bar.fillAmount);
        Host.Run(0.3f);
        Assert.InRange(bar.fillAmount, 0.1f, 0.9f);
        Host.Run(0.5f);
        Assert.Equal("Ingame", Application.loadedLevelName);
    }

    [Fact]
    public void TimedLoadingFillsOverKeepTimeAndFadesIntoTheSceneOnce()
    {
        // The Loading scene is opened without a Step, so isAsync and keepTime are set before its
        // first frame reads them.
        Loading.LoadScene("Ingame", "Loading");
        Host.Open("Loading");
        Loading loading = One<Loading>();
        loading.isAsync = false;
        loading.keepTime = 1;

        Host.Run(0.5f);
        // Half of keepTime 1 gives about half fill.
        Assert.InRange(loading.fillImage.fillAmount, 0.45f, 0.55f);
        Host.Run(0.6f);
        // At 1.1 s the full bar is still on the Loading scene, and Ingame is open by 1.6 s.
        Assert.Equal("Loading", Application.loadedLevelName);
        Host.Run(0.5f);
        Assert.Equal("Ingame", Application.loadedLevelName);
        GameRunCtrl run = GameRunCtrl.GetSingle();
        Host.Run(0.5f);
        // The same GameRunCtrl half a second later shows that Ingame was entered only once.
        Assert.Same(run, GameRunCtrl.GetSingle());
    }
}
