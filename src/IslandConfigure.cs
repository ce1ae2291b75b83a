using UnityEngine;

/// <summary>
/// One island of IsLandsMaker: its prefab and where the made island is placed.
/// </summary>
[System.Serializable]
public class IslandConfigure
{
    public GameObject islandPrefab;
    public Vector3 position;
    public Vector3 eulerAngles;
    public Vector3 scale = Vector3.one;

    public void LoadInfo(ref Transform root)
    {
        root.localPosition = position;
        root.localEulerAngles = eulerAngles;
        root.localScale = scale;
    }
}
