using UnityEngine;

/// <summary>
/// The page selector's type, referenced by LevelSelectCtrl.
/// </summary>
public class SelectType1 : MonoBehaviour
{
}
