// Part of the DOTween and HOTween stand-ins: one hidden object, kept across scene loads, that
// steps their running tweens each frame, as those packages do with their own.
using System;
using System.Collections.Generic;
using UnityEngine;

internal class TweenRunner : MonoBehaviour
{
    private static TweenRunner runner;
    private readonly List<Func<bool>> steps = new List<Func<bool>>();

    /// <summary>Steps until the step answers false.</summary>
    public static void Add(Func<bool> step)
    {
        if (!runner)
        {
            GameObject go = new GameObject("[Tweens]");
            runner = go.AddComponent<TweenRunner>();
            DontDestroyOnLoad(go);
        }
        runner.steps.Add(step);
    }

    private void Update()
    {
        foreach (Func<bool> step in steps.ToArray())
            if (!step()) steps.Remove(step);
    }

    public static float OutExpo(float t) { return t >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * t); }
}
