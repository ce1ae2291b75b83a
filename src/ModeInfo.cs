using UnityEngine;

/// <summary>
/// Whether free mode is unlocked, kept in PlayerPrefs under "FreeMode" as the mode buttons read it.
/// </summary>
public class ModeInfo
{
    private static ModeInfo instance;
    public static ModeInfo GetSington()
    {
        if (instance == null)
        {
            instance = new ModeInfo();
        }
        return instance;
    }

    public string IsFreeMode = "IsFreeMode";
    public string HaveEnteredFreeMode = "HaveEnteredFreeMode";

    public bool UnlockFreeMode()
    {
        return freeModeUnlockContral.GetIsFreeModeUnlock() == 1;
    }

    public void unlockFreeMode()
    {
        PlayerPrefs.SetInt("FreeMode", 1);
    }
}
