/// <summary>
/// The coins a level pays for each new star, and for each collected item.
/// </summary>
public class LevelTimeManager
{
    private static LevelTimeManager instance;
    public static LevelTimeManager GetInstance()
    {
        if (instance == null)
        {
            instance = new LevelTimeManager();
        }
        return instance;
    }

    public int baseStarCoin = 100;
    public int starCoinPerLevel = 20;
    public int eatCashAward = 50;

    public int GetGameWinGoldCoin(int level)
    {
        return baseStarCoin + starCoinPerLevel * level;
    }
}
