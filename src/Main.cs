/*
 * Holds the global game state: coins, the current level, the boat index, and the music and sound
 * settings. It reaches the persisted GDE user and level data through a lazily created singleton
 * loaded from Resources. The coin methods change the runtime coin count and apply the same change
 * to the saved money, so the two stay in step. Update also handles the back key by showing an ad
 * and a single exit dialog.
 */
using UnityEngine;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using GameDataEditor;

public class AudioKeyName
{
    public const string gainCoin = "GainCoin";
    public const string payCoins = "PayCoins";
    public const string loseData = "LoseData";
    public const string customBoatColor = "GainCoin";
    public const string waterSpray = "waterSpray";
}
/// <summary>
/// 存储对战数据，游戏角色信息等基础信息
/// </summary>
public class Main : MonoBehaviour
{
    //开启单例，方便管理
    public static Main main;

    public int nowStarCount;

    public bool isMusicOn = true;

    public bool isSoundOn = true;

    public int nowlevel = 1;

    public int nowBoatIndex = 0;

    public int totalLevel = 20;

    public int freemodeLevelIndex = 100;

    public int coin;

    public int maxCoin = 999999999;

    public bool nowlevelIsAwardLevel = false;

    public GameRunCtrl gamerunctrl;

    private void Awake()
    {
        // The data manager must be initialised before the loaders that follow, because they read
        // GetUserData.
        GDEDataManager.Init("gde_data");
        
       
        LoadSetting();
        LoadCoinData();       
        LoadBoatData();        
        

      
    }
    [ContextMenu("LoadBoatData")]
    public void LoadBoatData()
    {
        print("GetUserData().nowcar  " + GetUserData().nowcar);
        // Takes a single character at index 3 of nowcar as the boat index. For example, a value
        // whose fourth character is '2' gives 2. Only one digit is read, and int.Parse throws if
        // that character is not a digit.
        nowBoatIndex = int.Parse(GetUserData().nowcar.Substring(3, 1));
    }
    [ContextMenu("SaveBoatData")]
    public void SaveBoatData()
    {
        PlayerPrefs.SetInt("BoatIndex", nowBoatIndex);
    }

    public void LoadCoinData()
    {
        coin = GetUserData().money;
    }
    public void GainCoin(int additionCoin, bool playCoinSound = true)
    {
        Debug.Log("GainCoin "+additionCoin);
        // The runtime coin is updated first, then the coin display is refreshed, and finally the
        // same delta is added to the stored money by SaveCoinData.
        coin += additionCoin;
        GameCoins.FreshCoinCount();
        if (playCoinSound)
        {
            PlaySound(AudioKeyName.gainCoin);
        }
        SaveCoinData(additionCoin);
    }
    /// <summary>
    /// 判断金币数目是否大于target的数目
    /// </summary>
    /// <param name="targetCoinCount">目标值</param>
    /// <returns>大于true 小于false</returns>
    public bool EnoughtCoin(int targetCoinCount)
    {
        if (coin >= targetCoinCount)
        {
            return true;
        }
        return false;
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // The back key does nothing on the "Loading" and "Ingame" scenes.
            if (Application.loadedLevelName == "Loading" || Application.loadedLevelName == "Ingame")
            {
                return;
            }

            // The dialog is renamed to "ExitGame" after creation (Instantiate adds "(Clone)"), so
            // later presses find it and do not open a second one.
            if (GameObject.Find("ExitGame") == null)
            {
                SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialHouseAd);
                
                GameObject exitGame = Instantiate(Resources.Load("ExitGame")) as GameObject;
                exitGame.name = "ExitGame";

            }
        }
    }
    /// <summary>
    /// 处理金币的消费，判断金币数的大小
    /// </summary>
    /// <param name="targetCoinCount">目标值</param>
    /// <param name="playsound">金币消费声</param>
    /// <returns></returns>
    public bool PayCoins(int targetCoinCount, bool playsound = true)
    {
        // When coins are short, nothing changes and false is returned; otherwise the cost is
        // removed from both the runtime coin and the stored money.
        if (coin >= targetCoinCount)
        {
            coin -= targetCoinCount;
            GameCoins.FreshCoinCount();
            SaveCoinData(-targetCoinCount);
            if (playsound)
            {
                PlaySound(AudioKeyName.payCoins);
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// 修改、增加金币，保存当前数据到任务总数据中
    /// </summary>
    /// <param name="coin">金币额</param>
    public void SaveCoinData(int coin)
    {
        // Takes a signed change, not a total: GainCoin passes +amount and PayCoins passes −amount.
        GetUserData().money += coin;
    }
    /// <summary>
    /// 音乐的保存
    /// </summary>
    public void SaveSetting()
    {
        // The flags are stored as the strings "True" or "False"; LoadSetting reads them back with
        // bool.Parse, which accepts either case and defaults to "true" when the key is missing.
        PlayerPrefs.SetString("isMusicOn", isMusicOn.ToString());
        PlayerPrefs.SetString("isSoundOn", isSoundOn.ToString());
        if (isMusicOn)
        {
            PersistentAudioSettings.MusicVolume = 1;
        }
        else
        {
            PersistentAudioSettings.MusicVolume = 0;
        }

        if (isSoundOn)
        {
            PersistentAudioSettings.MixerVolume = 1;
        }
        else
        {
            PersistentAudioSettings.MixerVolume = 0;
        }
        BgMusicControl.GetInstance().PlayBgMusic(1,!isMusicOn);
    }
    public void LoadSetting()
    {
        isMusicOn = bool.Parse(PlayerPrefs.GetString("isMusicOn", "true"));
        isSoundOn = bool.Parse(PlayerPrefs.GetString("isSoundOn", "true"));
    }
    /// <summary>
    /// 单例：从Resources加载Main物体
    /// </summary>
    /// <returns></returns>
    public static Main GetSingle()
    {
        
        // The first call creates the object from the "Main" prefab in Resources and keeps it
        // across scene loads; later calls return the same instance.
        if (main == null)//如果不存在
        {
           
            GameObject mainObject = (GameObject)Instantiate(Resources.Load("Main"));
            main = mainObject.GetComponent<Main>();
            DontDestroyOnLoad(main);
            return main;
        }
        return main;
    }

    public void PlaySound(string id)
    {
        // The sound always plays, but at volume 0 when sound is turned off.
        AudioController.Play(id, isSoundOn==true?1:0, 0, 0);
    }
    [ContextMenu("ReLoadCurrentLevel")]
    public void ReLoadCurrentLevel()
    {
        SaveBoatData();
        Application.LoadLevel(Application.loadedLevel);
    }
    
    public Dictionary<string, object> GetGameDate()
    {
        return GDEDataManager.DataDictionary;
    }

    public  List<string> GetKeysBySchema(string schemaName)
    {

        List<string> keys;

        GDEDataManager.GetAllDataKeysBySchema(schemaName, out keys);

        return keys;
    }

    public GDELevelDataData GetNowLevelData(int levelIndex)
    {
        GameDataEditor.GDELevelDataData levelData;

        // Level data is looked up by the key "level" followed by the index.
        GetGameDate().TryGetCustom("level" + levelIndex, out levelData);

        return levelData;
    }

    public GDEUserDataData GetUserData()
    {
        GameDataEditor.GDEUserDataData userData;

        GetGameDate().TryGetCustom("UserData", out userData);

        return userData;

      
    }

    public int getNowStarNumber()
    {
        int currentStarNumber = 0;
        // Adds nowStars from the entries "level0" through "level40".
        for (int i = 0; i < 41; i++)
        {
            currentStarNumber += GetNowLevelData(i).nowStars;
        }
        
        return currentStarNumber;
    }
}
