using UnityEngine;

public class CtrlUIChoose : MonoBehaviour
{
    public GameObject arrowCtrl;
    public GameObject acceCtrl;
    // Use this for initialization
    void Start()
    {
        // A missing key reads 0, so arrows are the default; any nonzero value picks tilt.
        if (PlayerPrefs.GetInt("CtrlType") == 0)
        {
            arrowCtrl.SetActive(true);
            acceCtrl.SetActive(false);
        }
        else
        {
            arrowCtrl.SetActive(false);
            acceCtrl.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
