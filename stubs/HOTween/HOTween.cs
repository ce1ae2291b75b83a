// Stand-in for HOTween (Holoville.HOTween): tweens a named Vector3 property of a Transform, with
// relative ends, delay, loops (-1 forever, restart or yoyo), ease, OnComplete and Kill.
using System;
using System.Reflection;
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

namespace Holoville.HOTween
{
    /// <summary>
    /// Only two update types exist here; HOTween also has LateUpdate and FixedUpdate.
    /// </summary>
    public enum UpdateType { Update, TimeScaleIndependentUpdate }
    public enum LoopType { Restart, Yoyo, YoyoInverse }
    /// <summary>
    /// Only three eases exist here; HOTween's EaseType has many more.
    /// </summary>
    public enum EaseType { Linear, EaseInOutSine, EaseOutExpo }

    public class TweenParms
    {
        internal string propName;
        internal ABSTweenPlugin plugin;
        internal bool relative;
        internal float delay;
        internal Holoville.HOTween.UpdateType updateType;
        internal int loops = 1;
        internal LoopType loopType;
        internal EaseType ease;
        internal Action onComplete;

        public TweenParms Prop(string p_propName, ABSTweenPlugin p_plugin, bool p_isRelative = false)
        {
            propName = p_propName; plugin = p_plugin; relative = p_isRelative || p_plugin.relative;
            return this;
        }
        public TweenParms Delay(float p_delay) { delay = p_delay; return this; }
        public TweenParms UpdateType(Holoville.HOTween.UpdateType p_updateType) { updateType = p_updateType; return this; }
        public TweenParms Loops(int p_loops, LoopType p_loopType) { loops = p_loops; loopType = p_loopType; return this; }
        public TweenParms Ease(EaseType p_easeType) { ease = p_easeType; return this; }
        public TweenParms OnComplete(Action p_function) { onComplete = p_function; return this; }
    }

    public static class HOTween
    {
        /// <summary>
        /// Only a property is looked up, its value is cast to Vector3, and nothing is returned;
        /// HOTween.To also tweens fields and other value types, and returns the Tweener.
        /// </summary>
        public static void To(object p_target, float p_duration, TweenParms p_parms)
        {
            PropertyInfo property = p_target.GetType().GetProperty(p_parms.propName);
            Vector3 from = (Vector3)property.GetValue(p_target);
            Vector3 to = p_parms.plugin.End(from, p_parms.relative);
            float elapsed = -p_parms.delay;
            TweenRunner.Add(p_target, () =>
            {
                elapsed += p_parms.updateType == Holoville.HOTween.UpdateType.Update ? Time.deltaTime : Time.unscaledDeltaTime;
                if (elapsed < 0) return true;
                int loop = (int)(elapsed / p_duration);
                bool done = p_parms.loops >= 0 && loop >= p_parms.loops;
                float t = done ? 1 : elapsed / p_duration - loop;
                // YoyoInverse is stepped as Yoyo here; HOTween also inverts the ease on the way
                // back.
                if (p_parms.loopType != LoopType.Restart && loop % 2 == 1) t = 1 - t;
                property.SetValue(p_target, from + (to - from) * Ease(p_parms.ease, t));
                if (!done) return true;
                if (p_parms.onComplete != null) p_parms.onComplete();
                return false;
            });
        }

        public static void Kill(object p_target) { TweenRunner.Kill(p_target); }

        private static float Ease(EaseType ease, float t)
        {
            if (ease == EaseType.EaseInOutSine) return (1 - (float)Math.Cos(Math.PI * t)) / 2;
            return ease == EaseType.EaseOutExpo ? TweenRunner.OutExpo(t) : t;
        }
    }
}

namespace Holoville.HOTween.Plugins.Core
{
    public abstract class ABSTweenPlugin
    {
        internal bool relative;
        internal abstract Vector3 End(Vector3 start, bool isRelative);
    }

    public class PlugVector3 : ABSTweenPlugin
    {
        private readonly Vector3 endValue;
        public PlugVector3(Vector3 p_endVal, bool p_isRelative = false) { endValue = p_endVal; relative = p_isRelative; }
        internal override Vector3 End(Vector3 start, bool isRelative) { return isRelative ? start + endValue : endValue; }
    }
}

namespace Holoville.HOTween.Plugins
{
    public class PlugVector3Y : ABSTweenPlugin
    {
        private readonly float endValue;
        public PlugVector3Y(float p_endVal, bool p_isRelative = false) { endValue = p_endVal; relative = p_isRelative; }
        internal override Vector3 End(Vector3 start, bool isRelative) { return new Vector3(start.x, isRelative ? start.y + endValue : endValue, start.z); }
    }
}
