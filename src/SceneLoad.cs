/*
 * Keeps this object across scene loads, then loads the gamecover scene.
 */
using UnityEngine;

public class SceneLoad : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        Application.LoadLevel("gamecover");
    }
}
