/*
 * Loads the named scene at once through Application.LoadLevel, without FadeEffect's delays.
 */
using UnityEngine;

public static class ChangeScene
{
    public static void StartChange(string sceneName)
    {
        Application.LoadLevel(sceneName);
    }
}
