/*
 * Builds the win screen, with Show doing the work. It reads the stored stars and the new grade and
 * schedules one reveal per earned star. It totals the coin award in FillInfo, pays it, saves a
 * better star count and unlocks the next level. After the stars it shows the menu and calls the
 * rating handler with showWinButtons. A separate path can disable the menu buttons and show a
 * notice when the coins can buy a new boat.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class WinMenu : MonoBehaviour
{
    public RectTransform root;
    /// <summary>
    /// One audio source per star; PlayStarEffect clamps its index into this array.
    /// </summary>
    public AudioSource[] starEffect;

    public float starIntervalDelay = 0.4f;
    public int newGrade;
    public int oldGrade;

    public RectTransform[] starsRectTransform;

    /// <summary>
    /// FillInfo adds each row's award here, and Show pays the total.
    /// </summary>
    public int awardCoinCount;
    public Text totalCashText;


    public int newStarGradeCount;
    public Text newStarGradeCountText;
    public int newStarGradeSingleAwardCount;
    public Text newStarGradeSingleAwardCountText;
    public Text newStarGradeTotalAwardCountText;

    public int flyItemCount;
    public Text flyItemCountText;
    public int flyItemSingleAwardCount;
    public Text flyItemSingleAwardCountText;
    public Text flyItemTotalAwardCountText;

    public float timeLeftCount;
    public Text timeLeftCountText;
    public int timeLeftSingleAwardCount;
    public Text timeLeftSingleAwardCountText;
    public Text timeLeftTotalAwardCountText;

    public GameRunCtrl grl;

    public string countTextHead = "x";
    public string singleRatioTextHead = "x";
    public string timeLeftTrail = "s";

    public List<Button> levelButtons = new List<Button>();

    //Time to show Dialog
    public float showDialogDelayTime = 2;

    public MenuTipInfo tipInfo;
    public Dock dock;
    public SpecialOffer winSpecialOffer;
    public bool showTipBeforeShowButtons = true;
    public Transform cashAward;
    public GameObject[] infos;
    private static TweenCallback fu;


    private void Start()
    {
        root.localScale = new Vector3(0, 0, 0);
    }

    public void Show()
    {
        grl = Main.GetSingle().gamerunctrl;
        grl.ShowADs();

        if (winSpecialOffer != null)
        {
            winSpecialOffer.Init();
        }

        if (dock != null)
        {
            dock.Show();
        }

        UITween.ShowTween("HouseAdWin");

        ZallalinSDKManager.GetInstance().SetCurrentLastLevel(Main.GetSingle().nowlevel);

        UITween.ShowTween("WinMenuBg");

        // Stars stored for the current level before this win, compared below.
        oldGrade = Main.GetSingle().GetNowLevelData(Main.GetSingle().GetUserData().nowlevel).nowStars;

        // t grows by starIntervalDelay per earned star. With grade 3 and 0.4, stars appear at 0.4,
        // 0.8 and 1.2 s, ShowOver runs at 1.2 and the rating handler at 2.0.
        float t = 0;
        for (int i = 0; i < starsRectTransform.Length; i++)
        {
            starsRectTransform[i].localScale = Vector3.zero;
        }

        newGrade = grl.GetCircleGrade(grl.GetCirclesCrossCount());

        // The layout stays off during the reveal and is turned back on by setLayoutrue at t + 0.8.
        cashAward.GetComponent<VerticalLayoutGroup>().enabled = false;

        if (newGrade >= 1)
        {
            // Both branches schedule the same reveal, so every earned star animates whether or not
            // it was held before.
            if (oldGrade < 1)
            {
                t += starIntervalDelay;
                DOVirtual.DelayedCall(t, ShowStar1);
            }
            else
            {
                t += starIntervalDelay;
                DOVirtual.DelayedCall(t, ShowStar1);
            }
        }

        if (newGrade >= 2)
        {
            if (oldGrade < 2)
            {
                t += starIntervalDelay;
                DOVirtual.DelayedCall(t, ShowStar2);
            }
            else
            {
                t += starIntervalDelay;
                DOVirtual.DelayedCall(t, ShowStar2);
            }
        }

        if (newGrade >= 3)
        {
            if (oldGrade < 3)
            {
                t += starIntervalDelay;
                DOVirtual.DelayedCall(t, ShowStar3);
            }
            else
            {
                t += starIntervalDelay;
                DOVirtual.DelayedCall(t, ShowStar3);
            }
        }

        // A negative stored value counts as zero for FillInfo and for the save check below.
        if (oldGrade < 0)
        {
            oldGrade = 0;
        }

        FillInfo();

        // FillInfo must run first, since it computes awardCoinCount.
        Main.GetSingle().GainCoin(awardCoinCount, false);
        // The stored star count is only ever raised.
        if (oldGrade < newGrade)
        {
            Main.GetSingle().GetNowLevelData(Main.GetSingle().nowlevel).nowStars = newGrade;
        }

        // The next level is unlocked on every win below the last level.
        if (Main.GetSingle().GetUserData().nowlevel < Main.GetSingle().totalLevel)
            Main.GetSingle().GetNowLevelData(Main.GetSingle().GetUserData().nowlevel + 1).isunlcok = true;

        // This flag decides whether the cash check runs now, after coins are paid, or later in
        // ShowOver.
        if (showTipBeforeShowButtons)
        {
            CheckIfShowEnouthCashToBuyNewBoat();
        }

        DOVirtual.DelayedCall(t, ShowOver);

        DOVirtual.DelayedCall(t, () => UITween.ShowTween("info"));


        // Invoke finds the method by its name string, so the name must match setLayoutrue exactly.
        Invoke("setLayoutrue", t + 0.8f);
        DOVirtual.DelayedCall(t + 0.8f, () =>
        {
            RatemeLevelHandler.GetInstance().CompleteLevel(Main.GetSingle().nowlevel.ToString(), showWinButtons);
        });

    }

    public void setLayoutrue()
    {
        cashAward.GetComponent<VerticalLayoutGroup>().enabled = true;
    }

    private void showWinButtons()
    {
        UITween.HideTween("WinMenu1");
    }


    private void FillInfo()
    {
        // New stars are the difference clamped to 0 to 3: old 1, new 3 and 100 coins each give 2 ×
        // 100 = 200.
        newStarGradeCount = Mathf.Clamp(newGrade - oldGrade, 0, 3);
        newStarGradeCountText.text = countTextHead + newStarGradeCount.ToString();
        newStarGradeSingleAwardCount = LevelTimeManager.GetInstance().GetGameWinGoldCoin(Main.GetSingle().nowlevel);
        newStarGradeSingleAwardCountText.text = singleRatioTextHead + newStarGradeSingleAwardCount.ToString();
        int add = (newStarGradeCount * newStarGradeSingleAwardCount);
        awardCoinCount += add;
        newStarGradeTotalAwardCountText.text = add.ToString();


        if (Main.GetSingle().nowlevelIsAwardLevel)
        {
            // The fly-item row appears only on award levels; its total is grl.eatMoneyTotal as is,
            // not count times single award.
            flyItemCount = grl.trigerStarNums;
            flyItemCountText.text = countTextHead + flyItemCount.ToString();
            flyItemSingleAwardCount = LevelTimeManager.GetInstance().eatCashAward;
            flyItemSingleAwardCountText.text = singleRatioTextHead + flyItemSingleAwardCount.ToString();
            add = grl.eatMoneyTotal;
            awardCoinCount += add;
            flyItemTotalAwardCountText.text = grl.eatMoneyTotal.ToString();
        }

        // Truncates to one decimal: 12.37 s becomes 12.3, and 12.3 × 125 = 1537.5 pays 1537.
        timeLeftCount = (int)(grl.gameTime * 10) / 10.0f;
        timeLeftCountText.text = countTextHead + timeLeftCount.ToString("f1") + timeLeftTrail;
        timeLeftSingleAwardCount = 125;
        timeLeftSingleAwardCountText.text = singleRatioTextHead + timeLeftSingleAwardCount.ToString();
        add = (int)(timeLeftCount * timeLeftSingleAwardCount);
        awardCoinCount += add;
        timeLeftTotalAwardCountText.text = add.ToString();
        totalCashText.text = awardCoinCount.ToString();
    }

    private void ShowOver()
    {
        UITween.ShowTween("admenu");

        if (!showTipBeforeShowButtons)
        {
            CheckIfShowEnouthCashToBuyNewBoat();
        }
    }

    public void CheckIfShowEnouthCashToBuyNewBoat()
    {
        // -1 means no boat is affordable; in both call paths the check runs after GainCoin.
        int newBoatIndex = BoatUnlockPrices.GetInstance().HasEnouthCashToBuyNewBoat(Main.GetSingle().coin);
        if (newBoatIndex != -1)
        {
            // Without a tipInfo the buttons stay disabled until EnableMenuButton runs, which
            // ShowEnoughCashToBuyNewBoat passes to the dialog.
            if (tipInfo == null)
            {
                DisableMenuButton();
            }

            // The lambda captures the index, and the notice appears showDialogDelayTime seconds
            // later.
            DOVirtual.DelayedCall(showDialogDelayTime,
                () => { ShowEnoughCashToBuyNewBoat(newBoatIndex); });
        }
    }

    public void ShowEnoughCashToBuyNewBoat(int boatIndex)
    {
        string tipText = "You have enough cash to buy " + BoatUnlockPrices.GetInstance().GetBoatName(boatIndex) +
                " now.";
        if (tipInfo == null)
        {
            Dialog.ShowDialog(tipText, null, null, null, EnableMenuButton, false);
        }
        else
        {
            tipInfo.ShowTip(tipText);
        }
    }


    /// <summary>
    /// Get the button black list
    /// if you only want backbutton to work while game complete
    /// </summary>
    [ContextMenu("GetButtonList")]
    public void GetButtonList()
    {
        // Editor helper that refills the list with every Button below this object.
        levelButtons.Clear();
        levelButtons.AddRange(gameObject.GetComponentsInChildren<Button>());
    }

    [ContextMenu("DiableMenuButton")]
    public void DisableMenuButton()
    {
        ToggleMenuButton(false);
    }

    [ContextMenu("EnableMenuButton")]
    public void EnableMenuButton()
    {
        EnableMenuButton(null);
    }

    public void EnableMenuButton(Button evt)
    {
        ToggleMenuButton(true);
    }


    public void ToggleMenuButton(bool flag)
    {
        for (int i = 0; i < levelButtons.Count; i++)
        {
            // Toggles the Button component of each listed button, not its GameObject.
            levelButtons[i].enabled = flag;
        }
    }

    void ShowStar1()
    {
        // Each later star plays at a higher pitch: 1, 1.2, then 1.4.
        PlayStarEffect(0, 1f);
        UITween.ShowTween("Star1");
    }

    void ShowStar2()
    {
        PlayStarEffect(1, 1.2f);
        UITween.ShowTween("Star2");
    }

    void ShowStar3()
    {
        PlayStarEffect(2, 1.4f);
        UITween.ShowTween("Star3");
    }
    public void PlayStarEffect(int index, float pitch = 1)
    {
        if (!Main.GetSingle().isSoundOn) return;
        // With an empty starEffect, Clamp(0, 0, -1) returns -1, which the next check catches.
        index = Mathf.Clamp(index, 0, starEffect.Length - 1);
        if (index == -1)
            return;
        // Stopping first lets the same source restart with the new pitch.
        if (starEffect[index].isPlaying)
            starEffect[index].Stop();
        starEffect[index].pitch = pitch;
        starEffect[index].Play();
    }

    public void Hide()
    {
        TimeManager.scale = 1;
    }
}
