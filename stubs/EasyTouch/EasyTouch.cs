// Stand-in for EasyTouch: holds the picking settings that MultiLayerUI changes.
using UnityEngine;

public static class EasyTouch
{
    /// <summary>
    /// No picking is done here; these are only stored.
    /// </summary>
    private static bool enableAutoSelect = true, autoUpdatePickedObject = true;
    private static LayerMask pickableLayers3D = -1;

    public static void SetEnableAutoSelect(bool enable) { enableAutoSelect = enable; }
    public static void SetAutoUpdatePickedObject(bool value) { autoUpdatePickedObject = value; }
    public static LayerMask Get3DPickableLayer() { return pickableLayers3D; }
    public static void Set3DPickableLayer(LayerMask mask) { pickableLayers3D = mask; }
}
