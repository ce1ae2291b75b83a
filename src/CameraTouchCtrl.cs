/*
 * Orbits the camera from touch axes "TX" and "TY" by clamping a target angle and easing the real
 * rotation toward it. It spins a turntable while both axes are idle. A "ResetCamera" notification
 * restores the starting angle, and a coroutine switches lights from the target yaw every half
 * second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CnControls;

public class CameraTouchCtrl : MonoBehaviour
{
    public float speed = 0.5f;

    public Vector3 angle = Vector3.zero;
    private Vector3 nowAngle;
    private Vector3 oldAngle;
    private float scale;

    //added for garage
    public bool needRotate = true;
    public float rotateSpeed = 90;
    public List<GameObject> lights;
    public List<float> needAngles;
    public Transform roundPanel;

    // Use this for initialization
    void Start()
    {
        oldAngle = angle;
        NotificationCenter.DefaultCenter.AddObserver(this, "ResetCamera");
        // Scales speed inversely with screen width: with the default 0.5, a 640-pixel-wide screen
        // gives 1.0 and a 2560-pixel one gives 0.25.
        speed = 1280f / Screen.width * speed;
        StartCoroutine("garageLightControl");
    }

    void ResetCamera(NotificationCenter.Notification note)
    {
        nowAngle.y = nowAngle.y - (int)(nowAngle.y / 360) * 360;
        angle = oldAngle;
        nowAngle = angle;
    }

    // Update is called once per frame
    void Update()
    {
        angle.y += CnInputManager.GetAxis("TX") * speed * Time.deltaTime;
        angle.x -= CnInputManager.GetAxis("TY") * speed * Time.deltaTime;
        if (angle.y > 413.48f)
        {
            angle.y = 413.48f;
        }
        if (angle.y < 146.372f)
        {
            angle.y = 146.372f;
        }
        if (angle.x > 8.5f)
        {
            angle.x = 8.5f;
        }
        if (angle.x < -10f)
        {
            angle.x = -10f;
        }
        // Each frame closes 5×deltaTime of the remaining gap, about 8% at 60 frames per second, so
        // the view settles gradually.
        nowAngle = Vector3.Lerp(nowAngle, angle, 5 * Time.deltaTime);
        transform.eulerAngles = nowAngle;

        if (Mathf.Abs(CnInputManager.GetAxis("TX")) > 0.1f || Mathf.Abs(CnInputManager.GetAxis("TY")) > 0.1f)
        {
            needRotate = false;
        }
        else
            needRotate = true;
        if (needRotate)
        {
            // Unscaled time keeps the turntable turning even when time scale is zero.
            roundPanel.Rotate(roundPanel.transform.up, rotateSpeed * Time.unscaledDeltaTime);
        }
    }

    IEnumerator garageLightControl()
    {
        while (true)
        {
            // lights and needAngles are parallel lists, and lights must hold at least as many
            // entries; light i is on while the target yaw is below needAngles[i].
            for (int i = 0; i < needAngles.Count; i++)
            {
                if (angle.y < needAngles[i])
                {
                    lights[i].SetActive(true);
                }
                else
                    lights[i].SetActive(false);
            }
            yield return new WaitForSeconds(0.5f);
        }
    }

}
