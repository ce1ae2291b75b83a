using DG.Tweening;
using UnityEngine;

/// <summary>
/// A fade out, the scene change, then a fade in; one at a time.
/// </summary>
public static class FadeEffect
{
    private static bool isFading;

    /// <summary>
    /// Calls while a fade runs do nothing.
    /// </summary>
    public static void DoChangeScene(string sceneName, float fadeOutTime, float fadeInTime)
    {
        if (isFading)
        {
            return;
        }
        isFading = true;
        DOVirtual.DelayedCall(fadeOutTime, () =>
        {
            Application.LoadLevel(sceneName);
            DOVirtual.DelayedCall(fadeInTime, () => isFading = false);
        });
    }
}
