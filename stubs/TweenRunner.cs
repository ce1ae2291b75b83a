// Part of the DOTween and HOTween stand-ins: one hidden object, kept across scene loads, that
// steps their running tweens each frame, as those packages do with their own, and kills a
// target's tweens.
using System;
using System.Collections.Generic;
using UnityEngine;

internal class TweenRunner : MonoBehaviour
{
    private static TweenRunner runner;
    private readonly List<(object target, Func<bool> step)> steps = new List<(object target, Func<bool> step)>();

    /// <summary>Steps until the step answers false, the target is destroyed or its tweens are killed.</summary>
    public static void Add(object target, Func<bool> step)
    {
        if (!runner)
        {
            GameObject go = new GameObject("[Tweens]");
            runner = go.AddComponent<TweenRunner>();
            DontDestroyOnLoad(go);
        }
        runner.steps.Add((target, step));
    }

    /// <summary>Stops every running tween of the target; answers how many.</summary>
    public static int Kill(object target)
    {
        return runner ? runner.steps.RemoveAll(entry => entry.target == target) : 0;
    }

    private void Update()
    {
        foreach ((object target, Func<bool> step) entry in steps.ToArray())
            if (steps.Contains(entry) && (entry.target is UnityEngine.Object o && !o || !entry.step())) steps.Remove(entry);
    }

    public static float OutExpo(float t) { return t >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * t); }
}
