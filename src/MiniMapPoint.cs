/*
 * Marks an object to be shown on the minimap and stores its icon sprite, colour, size and type. It
 * registers itself with MiniMap.single in Start and OnEnable, and unregisters in OnDisable. Each
 * time it is re-enabled it gets a fresh icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniMapPoint : MonoBehaviour {

    public Sprite pointSptite;

    public enum MiniPointType
    {
        Player,
        Other
    }

    public MiniPointType type = MiniPointType.Other;

    public Image inMiniMapUI;

    public Color uiColor = Color.white;

    public bool alwaysShow = true;

    public float width = 32;
    public float height = 32;
    
    void Start () {
	    // Start tries again because OnEnable can run before MiniMap's Awake has set single.
	    if(MiniMap.single != null)
        {
            MiniMap.single.AddPoint(this);
        }
	}

    private void OnEnable()
    {
        if (MiniMap.single != null)
        {
            MiniMap.single.AddPoint(this);
        }
    }

    private void OnDisable()
    {
        if (MiniMap.single != null)
        {
            MiniMap.single.RemovePoint(this);
        }
    }
}
