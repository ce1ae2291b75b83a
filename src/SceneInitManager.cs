using UnityEngine;

/// <summary>
/// The level scene's current map and its index.
/// </summary>
public class SceneInitManager : MonoBehaviour
{
    private static SceneInitManager instance;
    public static SceneInitManager GetSingle()
    {
        return instance;
    }

    public GameObject NowScene;
    public int index;

    private void Awake()
    {
        instance = this;
    }
}
