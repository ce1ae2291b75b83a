/*
 * Opens and closes a menu that sets TimeManager.scale to 0 while shown and runs named UITween
 * tweens, plus an optional dock and special offer. Hide restores time and deactivates the object
 * after hideTweenTime through a delayed EndHideMenu. A game-over menu also shows an interstitial
 * ad. When BoatUnlockPrices.RecordDeath returns true, it shows a buy-a-new-boat message after
 * showDialogDelayTime.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class pausemenu : MonoBehaviour
{
    public string tweenName;
    public Dock dock;
    public string houseTweenName;
    public RectTransform root;
    public SpecialOffer pasuseSpecialOffer;
    public bool menuStateInShowState;
    public bool isGameOverMenu;
    public MenuTipInfo tipInfo;
    public GameObject skipbutton;

    public float hideTweenTime = 1f;
    public List<Button> levelButtons = new List<Button>();
    public float showDialogDelayTime = 2f;

    void Start()
    {
        // Starts at zero scale so nothing is visible until the show tween runs.
        root.localScale = Vector3.zero;
        if (GameRunCtrl.GetSingle().IsShowSkipButon() == false)
        {
            skipbutton.SetActive(false);
        }
    }

    //使菜单出现
    public void Show()
    {
        if (isGameOverMenu == true)
        {
            SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.FullScreenInterstitialHouseAd);
        }

        menuStateInShowState = true;

        this.gameObject.SetActive(true);
        TimeManager.scale = 0;
        UITween.ShowTween(tweenName);

        // An empty houseTweenName skips the extra tween.
        if (houseTweenName.Length > 0)
        {
            UITween.ShowTween(houseTweenName);
        }

        if (pasuseSpecialOffer != null)
        {
            pasuseSpecialOffer.Init();
        }

        if (dock != null && dock.inShow == false)
        {
            dock.Show();
        }

        if (isGameOverMenu == true)
        {
            CheckIfShowEnouthCashToBuyNewBoat();
        }

    }

    //使菜单隐藏
    public void Hide()
    {
        menuStateInShowState = false;

        TimeManager.scale = 1;

        UITween.HideTween(tweenName);

        if (houseTweenName.Length > 0)
        {
            UITween.HideTween(houseTweenName);
        }
        DOVirtual.DelayedCall(hideTweenTime, EndHideMenu);
    }

    public void EndHideMenu()
    {

        // A Show during the hide delay sets the flag back to true, so the pending call leaves the
        // menu active.
        if(menuStateInShowState == false){
            this.gameObject.SetActive(false);
        }
    }

    public void CheckIfShowEnouthCashToBuyNewBoat()
    {
        if (BoatUnlockPrices.GetInstance().RecordDeath() == true)
        {
            // Without tipInfo, the buttons stay disabled until the dialog's callback re-enables
            // them; with tipInfo they stay usable.
            if (tipInfo == null)
            {
                DisableMenuButton();
            }
            DOVirtual.DelayedCall(showDialogDelayTime, ShowBuyNewBoat);
        }
    }

    public void ShowBuyNewBoat()
    {
        if (tipInfo == null)
        {
            Dialog.ShowDialog("You'd better buy a new jet ski to try again.", null, null, null, EnableMenuButton);
        }
        else
        {
            tipInfo.ShowTip("You'd better buy a new jet ski to try again.");
        }
    }

    [ContextMenu("GetButtonList")]
    public void GetButtonList()
    {
        levelButtons.Clear();
        // Editor context-menu helper that fills the list from the Buttons under this object.
        levelButtons.AddRange(this.gameObject.GetComponentsInChildren<Button>());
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
    /// <summary>
    /// This overload takes a Button so it can serve as the dialog callback; the argument is
    /// ignored.
    /// </summary>
    public void EnableMenuButton(Button evt)
    {
        ToggleMenuButton(true);
    }

    public void ToggleMenuButton(bool flag)
    {
        for (int i = 0; i < levelButtons.Count; i++)
        {
            // Only the Button component is toggled, so the buttons stay visible while disabled.
            levelButtons[i].enabled = flag;
        }
    }

}
