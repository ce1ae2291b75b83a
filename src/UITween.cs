using DG.Tweening;
using UnityEngine;

/// <summary>
/// A named show/hide scale tween on unscaled time, so menus still open while the game is paused.
/// </summary>
public class UITween : MonoBehaviour
{
    public string tweenName;
    public Transform target;
    public Vector3 showScale = Vector3.one;
    public Vector3 hideScale = Vector3.zero;
    public float tweenTime = 0.3f;

    private Transform Target
    {
        get { return target != null ? target : transform; }
    }

    /// <summary>
    /// Every UITween of that name in the scene; an unknown name does nothing.
    /// </summary>
    public static void ShowTween(string name)
    {
        foreach (UITween tween in FindObjectsOfType<UITween>())
        {
            if (tween.tweenName == name)
            {
                tween.Show();
            }
        }
    }

    public static void HideTween(string name)
    {
        foreach (UITween tween in FindObjectsOfType<UITween>())
        {
            if (tween.tweenName == name)
            {
                tween.Hide();
            }
        }
    }

    public void Show()
    {
        Target.DOScale(showScale, tweenTime).SetEase(Ease.OutExpo).SetUpdate(true);
    }

    public void Hide()
    {
        Target.DOScale(hideScale, tweenTime).SetEase(Ease.OutExpo).SetUpdate(true);
    }

    /// <summary>
    /// Jumps to the shown scale; a running tween on the target is stopped first.
    /// </summary>
    public void SetShow()
    {
        Target.DOKill();
        Target.localScale = showScale;
    }

    public void SetHide()
    {
        Target.DOKill();
        Target.localScale = hideScale;
    }

    /// <summary>
    /// Jumps to the shown state, as the tween's target.
    /// </summary>
    public void SetTarget()
    {
        SetShow();
    }
}
