/*
 * Draws a minimap. Each registered MiniMapPoint gets a UI image under the map; every frame, the
 * image is placed from the point's world X/Z and rotated by the point's heading. Points marked
 * alwaysShow are held inside either a box made of four limit transforms or a circle around the
 * centre. The map can also move or turn so that it follows the player point. Points add and remove
 * themselves through the static single reference.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MiniMap : MonoBehaviour {

    public List<MiniMapPoint> points;

    /// <summary>
    /// The four limits are in order up, down, left, right; they are read by world position.
    /// </summary>
    public Transform[] limits;       //限制坐标 0 up 1 down 2 left 3 right

    public RectTransform map;

    public RectTransform center;

    public Vector2 centeroffset;

    public bool followPlayer = false;
    public bool isAngleFollowPlayer = false;

    public static MiniMap single;

    public float scale = 1;

    public float range = 1;

    public bool useRange = false;


    private RectTransform rectTransform;

    public Image mapImage;

    public Sprite[] mapSprites;
    public int i=7;




    private void Awake()
    {
        rectTransform = GetComponent<RectTransform>();

        // Points find the map through single, so this is set in Awake, before their Start calls
        // AddPoint.
        single = this;
    }




    // Use this for initialization
    void Start () {
        // The circle radius is half the world-space height between the up and down limits.
        range = (limits[0].transform.position.y - limits[1].transform.position.y) / 2;

        if (SceneInitManager.GetSingle().NowScene != null)
        {
           
            // The map sprite and offset depend on the scene index; sprites are numbered from 1, so
            // scene index 0 uses mapSprites[0].
            i = SceneInitManager.GetSingle().index+1;

            if (i == 1)
            {
                centeroffset = new Vector2(10, -20);
            }
            if (i == 4 || i == 2 )
            {
                centeroffset = new Vector2(10, 0);
            }

            mapImage.sprite = mapSprites[i-1];

            Debug.Log("mapImage is "+i);
        }
    }


    /// <summary>
    /// These static buffers are reused for every point on each frame and are shared by all MiniMap
    /// instances.
    /// </summary>
    private static Vector2 positionSave = Vector2.zero;
    private static Vector3 vec3Save = Vector3.zero;
    private static float angleSave = 0;

    // Update is called once per frame
    void Update () {
        FreashPoints();
	}

    void FreashPoints()
    {
        for (int i = 0; i < points.Count; i++)
        {
            positionSave.x = points[i].transform.position.x;
            // World Z becomes minimap Y, so the map is a top-down view.
            positionSave.y = points[i].transform.position.z;

            // For example, a point at world (100, y, −50) with scale 0.5 and offset (10, 0) is
            // placed at (60, −25).
            points[i].inMiniMapUI.rectTransform.anchoredPosition = centeroffset + positionSave * scale;
            // The icon turns opposite to the world yaw because UI Z rotation runs the other way
            // from a top-down Y rotation.
            points[i].inMiniMapUI.transform.localEulerAngles = new Vector3(0,0,-points[i].transform.eulerAngles.y);

            if (points[i].alwaysShow)
            {
                // The clamp works on the icon's world position, after its anchored position has
                // been set above.
                vec3Save = points[i].inMiniMapUI.transform.position;
                if (!useRange)
                {
                    //up
                    if (vec3Save.y > limits[0].position.y)
                    {
                        vec3Save.y = limits[0].position.y;
                    }
                    //down
                    if (vec3Save.y < limits[1].position.y)
                    {
                        vec3Save.y = limits[1].position.y;
                    }
                    //left
                    if (vec3Save.x < limits[2].position.x)
                    {
                        vec3Save.x = limits[2].position.x;
                    }
                    //right
                    if (vec3Save.x > limits[3].position.x)
                    {
                        vec3Save.x = limits[3].position.x;
                    }

                   
                }
                else
                {


                    if (Vector3.Distance(vec3Save, center.position) > range)
                    {
                        // Outside the circle, the icon is pulled back onto the circle along the
                        // same direction. For example, with a range of 100, a point 150 away ends
                        // up 100 away from the centre.
                        vec3Save = center.position + (vec3Save - center.position).normalized * range;

                    }

                    
                }
                points[i].inMiniMapUI.transform.position = vec3Save;
            }

            if (followPlayer && points[i].type == MiniMapPoint.MiniPointType.Player)
            {
                // The map is moved by the negative of the player icon's position, so the player
                // stays at the map parent's origin.
                map.anchoredPosition = -points[i].inMiniMapUI.rectTransform.anchoredPosition;
            }
            if (isAngleFollowPlayer && points[i].type == MiniMapPoint.MiniPointType.Player)
            {
                center.localEulerAngles = -points[i].inMiniMapUI.transform.localEulerAngles;
            }
        }
    }

    public void RemovePoint(MiniMapPoint miniPoint)
    {
        // Removal destroys the icon created by AddPoint along with the list entry.
        for (int i = 0; i < points.Count; i++)
        {
            if (points[i] == miniPoint)
            {
                Destroy(points[i].inMiniMapUI.gameObject);
                points.RemoveAt(i);
            }
        }
    }

    public void AddPoint(MiniMapPoint miniPoint)
    {
        // Repeated registration of the same point returns early, so both Start and OnEnable can
        // call this.
        for (int i = 0; i < points.Count; i++)
        {
            if (points[i] == miniPoint)
            {
                return;
            }
        }

        GameObject gameobjTemp = new GameObject();

        gameobjTemp.name = miniPoint.gameObject.name;

        miniPoint.inMiniMapUI = gameobjTemp.AddComponent<Image>();
        miniPoint.inMiniMapUI.sprite = miniPoint.pointSptite;

        gameobjTemp.transform.SetParent(map);

        miniPoint.inMiniMapUI.rectTransform.sizeDelta = new Vector2(miniPoint.width, miniPoint.height);
        // The local scale is reset after SetParent, which by default keeps the world scale.
        gameobjTemp.transform.localScale = Vector3.one;

        miniPoint.inMiniMapUI.color = miniPoint.uiColor;

        points.Add(miniPoint);
    }
}
