using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Parking target: the ship must stay aligned and inside the local offset box for keeptime seconds
/// in a row to set the win flag.
/// </summary>
public class ParkZone : MonoBehaviour
{
    public Transform arrowTransform;

    private static ParkZone parkZoneInstance = null;
    public static ParkZone GetInstance()
    {
        return parkZoneInstance;
    }
    private void Awake()
    {
        // The last ParkZone to wake becomes the shared instance.
        parkZoneInstance = this;
    }
    public Transform ship;

    /// <summary>
    /// How long should Ship stay in the path so that ship wins
    /// </summary>
    public float keeptime = 3f;
    public float nowtime;

    /// <summary>
    /// The max offset in three axess. X Y Z
    /// </summary>
    public Vector2 maxXOffset = new Vector2(-0.3f, 0.3f);

    public Vector2 maxYOffset = new Vector2(-0.3f, 0.3f);

    public Vector2 maxZOffset = new Vector2(-0.3f, 0.3f);

    public float maxAngleOffset = 20;


    void Start()
    {
        nowtime = keeptime;
        ship = DW_BoatController.GetSingle().gameObject.transform;
        // Reverse parking is always forced on here, whatever the inspector value, and the
        // direction arrow is then hidden.
        allowInverseDiretion = true;
        if (allowInverseDiretion)
        {
            arrowTransform.localScale = Vector3.zero;
        }
    }

    public float distance;
    public Vector3 inverseDistance;
    public float mangle;

    /// <summary>
    /// Allow boat in an iverse direction
    /// </summary>
    public bool allowInverseDiretion;
    void Update()
    {
        //When lose game, we do not need to check this
        if (Main.GetSingle().gamerunctrl.isLose) return;
        // Raw difference of yaw angles; CheckInAngle wraps it into 0..360 so the seam at 0/360 is
        // handled.
        mangle = Mathf.Abs(transform.eulerAngles.y - ship.eulerAngles.y);
        if (CheckInAngle(mangle))
        {
            // The ship position is taken in this zone's local space, so the offset limits follow
            // the zone's rotation and scale.
            inverseDistance = transform.InverseTransformPoint(ship.position);
            if (CheckInPosition(inverseDistance))
            {
                // Countdown only while both checks hold; any frame outside resets the full
                // keeptime.
                nowtime -= Time.deltaTime;
                if (nowtime <= 0)
                {
                    Main.GetSingle().gamerunctrl.iswin = true;
                }
            }
            else
            {
                nowtime = keeptime;
            }
        }
        else
        {
            nowtime = keeptime;
        }
    }

    /// <summary>
    /// Check If ship is in an Angle by offsetAngle
    /// </summary>
    /// <returns><c>true</c>, if in angle was checked, <c>false</c> otherwise.</returns>
    public bool CheckInAngle(float offsetAngle)
    {
        offsetAngle = Mathf.Repeat(offsetAngle, 360);

        // With maxAngleOffset 20, accepted ranges are 0..20, 340..360 and, when reverse is
        // allowed, 160..200.
        if (offsetAngle <= maxAngleOffset || offsetAngle >= 360 - maxAngleOffset
            || ((allowInverseDiretion) && (offsetAngle >= 180 - maxAngleOffset && offsetAngle <= 180 + maxAngleOffset)))
            return true;
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Check if ship is in a position offset
    /// </summary>
    /// <returns><c>true</c>, if in position was checked, <c>false</c> otherwise.</returns>
    public bool CheckInPosition(Vector3 offsetVector)
    {
        bool isInPosition = true;
        // The bounds are checked against the inverseDistance field set in Update, not the
        // offsetVector argument.
        if (inverseDistance.x < maxXOffset.x || inverseDistance.x > maxXOffset.y)
        {
            isInPosition = false;
        }
        else if (inverseDistance.y < maxYOffset.x || inverseDistance.y > maxYOffset.y)
        {
            isInPosition = false;
        }
        else if (inverseDistance.z < maxZOffset.x || inverseDistance.z > maxZOffset.y)
        {
            isInPosition = false;
        }


        return isInPosition;
    }
}
