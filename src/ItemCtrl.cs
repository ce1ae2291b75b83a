/*
 * Drives a pickup's looping idle animation and its collect-and-vanish sequence using HOTween.
 * Start begins three endless relative tweens: the inside and outline parts spin in opposite
 * directions, and the whole object bobs up and down. StarEndAnimate replaces them with faster
 * spins and a shrink to zero scale, then destroys the object when the shrink completes.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class ItemCtrl : MonoBehaviour {
    public Transform outline, inside;
    public bool isover = false;

    void Start()
    {
        HOTween.To(inside, 1f, new TweenParms().Prop("eulerAngles", new PlugVector3Y(360), true).Delay(0f).UpdateType(UpdateType.Update).Loops(-1, LoopType.Restart).Ease(EaseType.Linear));
        // Relative +5 on Y with YoyoInverse loops makes the object rise 5 units and come back
        // down, forever.
        HOTween.To(transform, 1f, new TweenParms().Prop("position", new PlugVector3Y(5, true), true).Delay(0f).UpdateType(UpdateType.Update).Loops(-1, LoopType.YoyoInverse).Ease(EaseType.EaseInOutSine));
        HOTween.To(outline, 1f, new TweenParms().Prop("eulerAngles", new PlugVector3Y(-360, true)).Delay(0f).UpdateType(UpdateType.Update).Loops(-1, LoopType.Restart).Ease(EaseType.Linear));
    }

    public void StarEndAnimate()
    {
        // isover is raised before the tweens change, so other code can tell the end sequence has
        // started.
        isover = true;
        // The old tweens on all three targets are killed first; otherwise the 1-second spins and
        // the position bob would keep running alongside the new tweens.
        HOTween.Kill(outline);
        HOTween.Kill(inside);
        HOTween.Kill(transform);
        HOTween.To(inside, 0.3f, new TweenParms().Prop("eulerAngles", new PlugVector3Y(360), true).Delay(0f).UpdateType(UpdateType.Update).Loops(-1, LoopType.Restart).Ease(EaseType.Linear));
        HOTween.To(outline, 0.3f, new TweenParms().Prop("eulerAngles", new PlugVector3Y(-360, true)).Delay(0f).UpdateType(UpdateType.Update).Loops(-1, LoopType.Restart).Ease(EaseType.Linear));
        // A single non-looping scale to zero over 1 second; OnComplete(Dispose) removes the object
        // once it has shrunk.
        HOTween.To(transform, 1f, new TweenParms().Prop("localScale", new Holoville.HOTween.Plugins.Core.PlugVector3(new Vector3(0, 0, 0))).Delay(0f).UpdateType(UpdateType.Update).Loops(1, LoopType.Restart).Ease(EaseType.EaseOutExpo).OnComplete(Dispose));
    }

    void Dispose()
    {
        Object.Destroy(gameObject);
    }
}
