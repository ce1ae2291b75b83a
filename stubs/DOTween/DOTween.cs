// Stand-in for DOTween (DG.Tweening): delayed calls and scale / local-y tweens over frames;
// SetUpdate(true) runs on unscaled time; DOKill stops a target's running tweens.
using System;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only three eases exist here; DOTween's Ease has many more.
    /// </summary>
    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad, OutExpo }

    public class Tweener
    {
        private float duration, elapsed;
        private bool unscaled;
        private Ease ease = Ease.OutQuad;
        private Action<float> apply;
        private TweenCallback onComplete;

        internal static Tweener Start(Transform target, float duration, Action<float> apply, TweenCallback onComplete = null)
        {
            Tweener tween = new Tweener { duration = duration, apply = apply, onComplete = onComplete };
            TweenRunner.Add(target, tween.Step);
            return tween;
        }

        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
        public Tweener SetUpdate(bool isIndependentUpdate) { unscaled = isIndependentUpdate; return this; }

        private bool Step()
        {
            elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            float t = duration <= 0 ? 1 : Mathf.Clamp(elapsed / duration, 0, 1);
            if (apply != null) apply(ease == Ease.Linear ? t : ease == Ease.OutExpo ? TweenRunner.OutExpo(t) : 1 - (1 - t) * (1 - t));
            if (t < 1) return true;
            if (onComplete != null) onComplete();
            return false;
        }
    }

    public static class DOVirtual
    {
        public static Tweener DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return Tweener.Start(null, delay, null, callback).SetUpdate(ignoreTimeScale);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            // The start scale is read at the call; DOTween reads it when the tween starts, on its
            // first update.
            Vector3 from = target.localScale;
            return Tweener.Start(target, duration, t => target.localScale = from + (endValue - from) * t);
        }

        public static int DOKill(this Transform target) { return TweenRunner.Kill(target); }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float from = target.localPosition.y;
            return Tweener.Start(target, duration, t => target.localPosition = new Vector3(target.localPosition.x, from + (endValue - from) * t, target.localPosition.z));
        }
    }
}
