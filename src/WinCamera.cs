/*
 * Keeps this camera off until gamerunctrl.iswin becomes true, then enables it and aims it at the
 * boat every frame; nothing here turns it off again.
 */
using UnityEngine;

public class WinCamera : MonoBehaviour
{
    private Transform ship;

    void Start()
    {
        ship = DW_BoatController.GetSingle().gameObject.transform;
        gameObject.GetComponent<Camera>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Main.GetSingle().gamerunctrl.iswin)
        {
            gameObject.GetComponent<Camera>().enabled = true;
            if (gameObject.GetComponent<Camera>().enabled)
                transform.LookAt(ship);
        }
    }
}
