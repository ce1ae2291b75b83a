// Stand-ins for the ad, billing, rating and house-ad SDKs. No ads are shown and no rating prompt
// opens. Billing answers unpaid: BillItem never calls BuySucceeded.
using UnityEngine;

public class SDKManager
{
    public enum InterstitialAdsType { InterstitialHouseAd, FullScreenInterstitialHouseAd }

    private static SDKManager instance;
    /// <summary>Ads are on until a remove-ads purchase, which this stand-in never makes.</summary>
    public bool isAdmobInterstitialOpen = true;

    public static SDKManager Instance() { return instance ??= new SDKManager(); }

    public void ShowInterstitialAds(InterstitialAdsType type) { Debug.Log("SDKManager.ShowInterstitialAds " + type); }

    public void BillItem(SDKComponent component, string key) { Debug.Log("SDKManager.BillItem " + key + ": unpaid"); }
}

public class SDKComponent : MonoBehaviour
{
    public virtual void BuySucceeded() { }
}

public class ZallalinSDKManager
{
    private static ZallalinSDKManager instance;
    public int currentLastLevel;
    public static ZallalinSDKManager GetInstance() { return instance ??= new ZallalinSDKManager(); }
    public void SetCurrentLastLevel(int level) { currentLastLevel = level; }
}

public class RatemeLevelHandler
{
    private static RatemeLevelHandler instance;
    public static RatemeLevelHandler GetInstance() { return instance ??= new RatemeLevelHandler(); }
    public void CompleteLevel(string level, System.Action callback) { callback(); }
}

public class Dock : MonoBehaviour
{
    public bool inShow;
    public void Show() { inShow = true; }
}

public class SpecialOffer : MonoBehaviour
{
    public void Init() { }
}
