using UnityEngine;

/// <summary>
/// The boat: steered by the wheel (PanCtrl) and driven by the throttle (PowerCtrl) each frame, or,
/// with the tilt UI shown, driven while Gas (ShipCtrlor) is held and steered by the device's tilt;
/// the follow camera is handed its position. Passing an item collects it.
/// </summary>
public class DW_BoatController : MonoBehaviour
{
    private static DW_BoatController instance;
    public static DW_BoatController GetSingle()
    {
        return instance;
    }

    public float maxSpeed = 10;
    public float turnSpeed = 60;
    public PanCtrl pan;
    public PowerCtrl power;
    public ShipCtrlor gas;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The controls come with the UI prefab, so they are found once it is made.
    /// </summary>
    private void Start()
    {
        pan = FindObjectOfType<PanCtrl>();
        power = FindObjectOfType<PowerCtrl>();
        gas = FindObjectOfType<ShipCtrlor>();
    }

    private void Update()
    {
        if (gas != null && gas.gameObject.activeInHierarchy)
        {
            // Tilted left (x below 0) turns left; Gas drives as at full throttle.
            if (gas.isPress)
            {
                transform.Rotate(Vector3.up, Input.acceleration.x * turnSpeed * Time.deltaTime);
                transform.position += transform.forward * (maxSpeed * Time.deltaTime);
            }
        }
        else
        {
            // The wheel counts a counter-clockwise (left) turn as positive; the boat turns left.
            if (pan != null)
            {
                transform.Rotate(Vector3.up, -pan.SteerAnglePercent * turnSpeed * Time.deltaTime);
            }
            if (power != null)
            {
                transform.position += transform.forward * (power.PowerInputPercent * maxSpeed * Time.deltaTime);
            }
        }
        ShipCamera.GetSingle().FreshPosition(transform.position);
    }

    private void OnTriggerEnter(Collider other)
    {
        ItemCtrl item = other.GetComponent<ItemCtrl>();
        if (item != null && !item.isover)
        {
            item.StarEndAnimate();
            GameRunCtrl.GetSingle().trigerStarNums++;
            GameRunCtrl.GetSingle().eatMoneyTotal += LevelTimeManager.GetInstance().eatCashAward;
        }
    }
}
