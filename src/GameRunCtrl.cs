using UnityEngine;

/// <summary>
/// The level's run: counts the time left, ends the level as lost at zero and shows the WinMenu
/// once the boat is parked.
/// </summary>
public class GameRunCtrl : MonoBehaviour
{
    private static GameRunCtrl instance;
    public static GameRunCtrl GetSingle()
    {
        return instance;
    }

    public bool iswin;
    public bool isLose;
    public bool isFristCamera;
    /// <summary>
    /// Time left, in seconds.
    /// </summary>
    public float gameTime = 60;
    public int trigerStarNums;
    public int eatMoneyTotal;
    public int itemCount;

    public WinMenu winMenu;
    public pausemenu gameOverMenu;
    private bool winShown;

    private void Awake()
    {
        instance = this;
        Main.GetSingle().gamerunctrl = this;
    }

    /// <summary>
    /// The menus come with the UI prefab, so they are found once it is made.
    /// </summary>
    private void Start()
    {
        ShipCamera.GetSingle().SetCamera(isFristCamera);
        itemCount = FindObjectsOfType<ItemCtrl>().Length;
        winMenu = FindObjectOfType<WinMenu>();
        foreach (pausemenu menu in FindObjectsOfType<pausemenu>())
        {
            if (menu.isGameOverMenu)
            {
                gameOverMenu = menu;
            }
        }
    }

    private void Update()
    {
        if (iswin)
        {
            if (!winShown)
            {
                winShown = true;
                winMenu.Show();
            }
            return;
        }
        if (isLose)
        {
            return;
        }
        gameTime -= Time.deltaTime;
        if (gameTime <= 0)
        {
            gameTime = 0;
            isLose = true;
            gameOverMenu.Show();
        }
    }

    public void ShowADs()
    {
        SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.FullScreenInterstitialHouseAd);
    }

    public int GetCirclesCrossCount()
    {
        return trigerStarNums;
    }

    /// <summary>
    /// All items passed, or a level without items, gives 3 stars; at least half gives 2; else 1.
    /// </summary>
    public int GetCircleGrade(int count)
    {
        if (itemCount == 0 || count >= itemCount)
        {
            return 3;
        }
        return count * 2 >= itemCount ? 2 : 1;
    }

    public bool IsShowSkipButon()
    {
        return Main.GetSingle().nowlevel < Main.GetSingle().totalLevel;
    }
}
