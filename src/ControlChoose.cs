/*
 * Keeps two toggles and their control objects in step with the saved "CtrlType" preference. Start
 * applies the stored value to the toggles, then calls Freash, which writes it back and activates
 * arrow for 0 or acce for 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlChoose : MonoBehaviour
{
    public Toggle[] ctrls;
    public int nowChoose;
    public GameObject arrow;
    public GameObject acce;
    // Use this for initialization
    void Start()
    {
        nowChoose = PlayerPrefs.GetInt("CtrlType", 0);
        if (nowChoose == 0)
        {
            ctrls[0].isOn = true;
        }
        if (nowChoose == 1)
        {
            ctrls[1].isOn = true;
        }
        Freash();
    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// If both toggles are on, the second block wins because it runs last; if neither is on,
    /// nothing changes.
    /// </summary>
    public void Freash()
    {

        if (ctrls[0].isOn)
        {
            PlayerPrefs.SetInt("CtrlType", 0);
            if (arrow)
                arrow.SetActive(true);
            if (acce)
                acce.SetActive(false);
        }

        if (ctrls[1].isOn)
        {
            PlayerPrefs.SetInt("CtrlType", 1);
            if (arrow)
                arrow.SetActive(false);
            if (acce)
                acce.SetActive(true);
        }
    }


}
