/*
 * Tweens this object's scale to scaleTarget when pressed and back to oldScale on release or
 * pointer exit, unless a Button on it is disabled. SetUpdate(true) runs each tween on unscaled
 * time, so it still plays while Time.timeScale is zero.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ButtonScaleTween : MonoBehaviour, UnityEngine.EventSystems.IPointerDownHandler, UnityEngine.EventSystems.IPointerExitHandler, UnityEngine.EventSystems.IPointerUpHandler
{
    Button button;
    public Vector3 scaleTarget = new Vector3(1.1f, 1.1f, 1.1f);
    public float tweenTime = 0.3f;
    public DG.Tweening.Ease ease = DG.Tweening.Ease.OutExpo;
    public Vector3 oldScale = Vector3.one;
	// Use this for initialization
	void Start () {
        button = gameObject.GetComponent<Button>();
	}

    public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (TweenCondition())
            transform.DOScale(scaleTarget, tweenTime).SetEase(ease).SetUpdate(true);
    }

    public void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (TweenCondition())
            transform.DOScale(oldScale, tweenTime).SetEase(ease).SetUpdate(true);
    }

    public void OnPointerExit(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (TweenCondition())
            transform.DOScale(oldScale, tweenTime).SetEase(ease).SetUpdate(true);
    }

    public bool TweenCondition()
    {
        // True when Start found no Button, so objects without one still animate. False only when a
        // Button exists but is disabled.
        if (button == null || button != null && button.enabled)
            return true;

        return false;
    }
    
}
