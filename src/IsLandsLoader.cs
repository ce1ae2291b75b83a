using UnityEngine;

/// <summary>
/// Referenced by IsLandsMaker.
/// </summary>
public class IsLandsLoader : MonoBehaviour
{
}
