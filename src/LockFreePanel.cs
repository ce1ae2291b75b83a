/*
 * Runs the panel that unlocks free mode, either by reaching a star count or by a real-money
 * purchase through the SDK billing call. Every unlock path hides the unlock panel, sets the mode
 * selector to "freemode", and shows the free-mode panel with its high-score count loaded.
 * goFreeMode then loads the free-mode level and records the mode flags in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;


public class LockFreePanel : SDKComponent {
    public Text needMoney;
    public Text needStar;
    public Text talkText;
    public GameObject freeModePanel;
    public modeSelectContral modectrl;
    public string freeModeKey;
    public float freeModeMoney = 0.99f;
    public int freeModeStar = 15;
	// Use this for initialization
	void Start () {
        
        // startPanel runs 0.5 s later, after the next line has already replaced freeModeStar with
        // the stored threshold, so the text shows that value rather than the inspector default.
        Invoke("startPanel", 0.5f);
        initPanel();
        freeModeStar = Main.GetSingle().GetUserData().unlockStarsNumber;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void startPanel()
    {
        needMoney.text = "$" + freeModeMoney.ToString();
        // The star progress is capped at the goal. For example, with a goal of 15, 20 owned stars
        // show "15/15" and 8 show "8/15".
        if (Main.GetSingle().getNowStarNumber() >= freeModeStar)
        {
            needStar.text = freeModeStar + "/" + freeModeStar;
        }
        else
        {
            needStar.text = Main.GetSingle().getNowStarNumber() + "/" + freeModeStar;
        }
    }
    public void initPanel()
    {
        // If free mode was already unlocked earlier, the unlock panel is skipped and the free-mode
        // panel opens straight away.
        if (ModeInfo.GetSington().UnlockFreeMode())
        {
            UITween.HideTween("unlockPanel");
            PlayerPrefs.SetInt("FreeMode", 1);
            modectrl.isSelectMode = "freemode";

            freeModePanel.SetActive(true);
            freeModePanel.GetComponent<HighScore>().LoadNewReocrdCount();

        }
    }
    public void unlockStarFreeMode()
    {
 
        if (Main.GetSingle().getNowStarNumber() >= freeModeStar)
        {
            UITween.HideTween("unlockPanel");
            PlayerPrefs.SetInt("FreeMode", 1);
            modectrl.isSelectMode = "freemode";
            ModeInfo.GetSington().unlockFreeMode();
            freeModePanel.SetActive(true);
            freeModePanel.GetComponent<HighScore>().LoadNewReocrdCount();
        }
    }

    public void OnRealMoneyBuy()
    {
        // Passes this component to the billing call, together with freeModeKey as the item id.
        SDKManager.Instance().BillItem(this, freeModeKey);
    }

    /// <summary>
    /// The SDKComponent purchase-success hook repeats the unlock steps for the bought case.
    /// </summary>
    public override void BuySucceeded()
    {
        base.BuySucceeded();
        UITween.HideTween("unlockPanel");
        ModeInfo.GetSington().unlockFreeMode();
        modectrl.isSelectMode = "freemode";
        freeModePanel.SetActive(true);
        freeModePanel.GetComponent<HighScore>().LoadNewReocrdCount();
    }

    public void goFreeMode()
    {
        Loading.LoadScene("Level100", "Loading");
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode,1);
        PlayerPrefs.SetInt(ModeInfo.GetSington().HaveEnteredFreeMode,1);
    }
}
