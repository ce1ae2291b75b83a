using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A coin counter: its Text shows Main.coin.
/// </summary>
public class GameCoins : MonoBehaviour
{
    private void Start()
    {
        FreshCoinCount();
    }

    public static void FreshCoinCount()
    {
        foreach (GameCoins coins in FindObjectsOfType<GameCoins>())
        {
            coins.GetComponent<Text>().text = Main.GetSingle().coin.ToString();
        }
    }
}
