/*
 * Switches between a normal panel and a free panel with two two-state buttons. isNormalPanel
 * records the current side, so a repeat click on the active side does nothing. Start forces the
 * normal side when the flag begins false.
 */
using UnityEngine;

public class modeSelectContral : MonoBehaviour {

    public string isSelectMode = "professional";

    public TwoStateButtonForSp normalModeBtn;
    public TwoStateButtonForSp freeModeBtn;

    public GameObject normalPanel;
    public GameObject freePanel;

    public bool isNormalPanel;

    void Start ()
    {
        LevelModeClick();
    }
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void LevelModeClick()
    {
        if (isNormalPanel == false)
        {
            normalPanel.SetActive(true);
            UITween.HideTween("unlockPanel");
            isSelectMode = "professional";

            normalModeBtn.ChangeToSelect();
            freeModeBtn.ChangeToNormal();

            freePanel.SetActive(false);

            isNormalPanel = true;
        }

    }

    public void freeModeClick()
    {
        if (isNormalPanel == true)
        {
            normalModeBtn.ChangeToNormal();
            freeModeBtn.ChangeToSelect();

            // The free panel opens only when the "FreeMode" preference is 1. Otherwise the
            // "unlockPanel" tween is shown, which LevelModeClick hides again.
            if (PlayerPrefs.GetInt ("FreeMode") == 1)
            {
                freePanel.SetActive(true);
            }
            else
            {
                UITween.ShowTween("unlockPanel");
            }

            isNormalPanel = false;
        }
    }
}
