using UnityEngine;

/// <summary>
/// 摄像机旋转组件
/// </summary>
public class CameraRotation : MonoBehaviour
{
    /// <summary>
    /// 旋转
    /// </summary>
    public float X;
    /// <summary>
    /// 倾斜
    /// </summary>
    public float Y;

    /// <summary>
    /// 旋转速度
    /// </summary>
    public float Speed = 0.2f;
    /// <summary>
    /// 倾斜极值
    /// </summary>
    public float MaxY = 60;
    public float MinY = -10;

    // Use this for initialization
    void Start()
    {
        //摄像机一开始偏离中心的角度
        transform.rotation = Quaternion.Euler(0, X, 0) * Quaternion.Euler(Y, 0, 0);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnGUI()
    {
        //跟踪鼠标
        if (Event.current.type == EventType.MouseDrag)
        {
            // Adding 360 before the modulo keeps X in [0, 360) on leftward drags: X=2, delta -20
            // at speed 0.2 gives 358.
            X = (X + Speed * Event.current.delta.x + 360) % 360;
            // Tilt stays within MinY..MaxY, by default -10 to 60 degrees.
            Y = Mathf.Clamp(Y + Speed * Event.current.delta.y, MinY, MaxY);
        }
        //滚轮控制缩放
        if (Event.current.type == EventType.ScrollWheel)
        {
            // Each scroll unit scales by 0.99^-delta; delta 3 gives about ×1.031.
            transform.localScale = transform.localScale * Mathf.Pow(0.99f, -Event.current.delta.y);
        }
        transform.rotation = Quaternion.Euler(0, X, 0) * Quaternion.Euler(Y, 0, 0);
    }
}
