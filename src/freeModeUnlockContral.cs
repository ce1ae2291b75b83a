/*
 * Reads the FreeMode PlayerPrefs entry at Start and sets hasUnlock true only when it equals 1; a
 * missing key counts as 0. The static GetIsFreeModeUnlock lets other code read the same flag.
 * clickLockButtoon starts the LockFreePanel and shows the unlockPanel tween, and closeLockPanel
 * hides it.
 */
using UnityEngine;


public class freeModeUnlockContral : MonoBehaviour {

    public  bool hasUnlock;
    public GameObject  lockImages;

    public LockFreePanel panel;
    void Start()
    {
        if (GetIsFreeModeUnlock() == 1)
        {
            SetUnlockstate();
        }
        else
        {
            SetNormalState();
        }
    }
    void Update()
    {
    }
    public static int GetIsFreeModeUnlock()
    {
        return PlayerPrefs.GetInt("FreeMode", 0);
    }
    [ContextMenu("SetNormalState")]
    public void SetNormalState()
    {
        hasUnlock = false;
       
    }
    [ContextMenu("SetUnlockstate")]
    public void SetUnlockstate()
    {
        hasUnlock = true;

    }

    public void clickLockButtoon()
    {
        panel.startPanel();
        UITween.ShowTween("unlockPanel");
    }
    public void closeLockPanel()
    {
        UITween.HideTween("unlockPanel");
    }
}
