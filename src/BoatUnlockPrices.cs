/// <summary>
/// The boats' names and prices. The new boat is the one after Main.nowBoatIndex.
/// </summary>
public class BoatUnlockPrices
{
    private static BoatUnlockPrices instance;
    public static BoatUnlockPrices GetInstance()
    {
        if (instance == null)
        {
            instance = new BoatUnlockPrices();
        }
        return instance;
    }

    public string[] boatNames = { "Jet Ski", "Speed Boat", "Yacht", "Catamaran", "Cruiser" };
    public int[] boatPrices = { 0, 3000, 8000, 15000, 30000 };
    /// <summary>
    /// A new boat is suggested after every deathsPerTip failures.
    /// </summary>
    public int deathsPerTip = 3;
    public int deathCount;

    /// <summary>
    /// The index of the next boat when coin pays for it, else -1.
    /// </summary>
    public int HasEnouthCashToBuyNewBoat(int coin)
    {
        int newBoatIndex = Main.GetSingle().nowBoatIndex + 1;
        if (newBoatIndex < boatPrices.Length && coin >= boatPrices[newBoatIndex])
        {
            return newBoatIndex;
        }
        return -1;
    }

    public string GetBoatName(int index)
    {
        return boatNames[index];
    }

    /// <summary>
    /// Counts a failure; true when a new boat should be suggested.
    /// </summary>
    public bool RecordDeath()
    {
        deathCount++;
        return deathCount % deathsPerTip == 0;
    }
}
