/*
 * Turns a UI steering wheel with one finger and springs it back when released. Start finds the
 * wheel's screen centre once. Update waits for a touch that begins on this object's collider, then
 * adds the signed angle that finger sweeps around the centre each frame while it stays down. The
 * sum in angle is clamped to ±maxAngle, drives the wheel's z rotation and is scaled by
 * SteerAnglePercent.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PanCtrl : MonoBehaviour
{
    /// <summary>
    /// Limit in degrees for the accumulated angle, in both directions.
    /// </summary>
    public float maxAngle = 180;
    public float realMaxAngle = 90;
    public float angle;
    private float nowAngle;
    /// <summary>
    /// Degrees per second that the wheel returns toward zero once released.
    /// </summary>
    public float backSpeed=50;
    private Vector2 panCenter;
    private Vector2 cPoint;
    private Vector2 sPoint;

    public Camera UIcamera;

    private bool isTouch;
    private int fId;
    private int touchIndex = -1;
    private Touch nowTouch;

    public Image sprite;
    public RectTransform panRectTransform;

    // Use this for initialization
    void Start()
    {
        Vector3 center = UIcamera.WorldToScreenPoint(panRectTransform.position);
        panCenter.Set(center.x, center.y);

        Debug.Log(panCenter);
        sprite.color = new Color(1, 1, 1, 0.6f);
    }

    public float SteerAnglePercent
    {
        // With realMaxAngle 90, an angle of 45 returns 0.5 and 120 returns 1, so the wheel can
        // turn past full steer up to maxAngle.
        get { return Mathf.Clamp(angle / realMaxAngle, -1, 1); }
    }
    void Update()
    {
        bool iftouch = false;
        if (!isTouch)
        {
            if (Input.touchCount > 0)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);

                    Ray ray = UIcamera.ScreenPointToRay(touch.position);

                    RaycastHit hit;

                    // Collider.Raycast tests only this object's own collider, so one must be
                    // attached.
                    iftouch = GetComponent<Collider>().Raycast(ray, out hit, 100000000f);
                    // A grab starts only on a touch's Began phase; a finger sliding onto the wheel
                    // is ignored.
                    if (iftouch && touch.phase == TouchPhase.Began)
                    {
                        isTouch = true;
                        sprite.color = new Color(1, 1, 1, 1);
                        fId = touch.fingerId;
                        nowTouch = touch;
                        touchIndex = i;
                        cPoint.Set(nowTouch.position.x, nowTouch.position.y);
                        cPoint = cPoint - panCenter;
                        // Starting sPoint equal to cPoint makes the first held frame sweep zero
                        // degrees.
                        sPoint = cPoint;
                        break;
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);

                // The tracked finger's Ended or Canceled phase releases the wheel.
                if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && touch.fingerId == fId)
                {
                    isTouch = false;
                    sprite.color = new Color(1, 1, 1, 0.6f);
                    break;
                }
            }

        }

        if (isTouch)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.fingerId == fId)
                {
                    // If the tracked finger is absent this frame, cPoint keeps last frame's
                    // point and the wheel does not turn.
                    cPoint = touch.position - panCenter;
                }
            }

            int flag = 0;

            // The sign of the cross product of the two points decides the sign of the swept angle:
            // positive when the finger moved anticlockwise about the centre, on either side of it.
            float t1 = sPoint.x * cPoint.y;
            float t2 = sPoint.y * cPoint.x;

            if (t1 > t2)
            {
                flag = 1;
            }
            else
            {
                flag = -1;
            }
            // Vector2.Angle gives only 0 to 180, so flag supplies the sign: sPoint (1,0) to cPoint
            // (0,1) gives t1 1 > t2 0, so +90.
            nowAngle = flag * Vector2.Angle(cPoint, sPoint);
            angle += nowAngle;
            nowAngle = 0;
            // Measuring only each frame's step and summing lets angle go past 180, which a single
            // Vector2.Angle cannot express.
            sPoint = cPoint;

            if (angle > maxAngle)
            {
                angle = maxAngle;
            }

            if (angle < -maxAngle)
            {
                angle = -maxAngle;
            }

            panRectTransform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
        }

        else
        {
            // MoveTowards stops at zero without overshooting; at backSpeed 50 a wheel at 90
            // returns in 1.8 seconds.
            angle = Mathf.MoveTowards(angle, 0, backSpeed * Time.deltaTime);
            panRectTransform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
        }
    }

}
