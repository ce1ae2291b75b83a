using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the program afresh, with empty PlayerPrefs, on the example's scenes.</summary>
public abstract class SceneTest : IDisposable
{
    protected SceneTest()
    {
        Host.prefsPath = Path.Combine(Path.GetTempPath(), "boat-parking-tests-prefs.json");
        File.Delete(Host.prefsPath);
        Host.echo = false;
        Host.Reset();
        Host.log.Clear();
        SDKManager.Instance().isAdmobInterstitialOpen = true;
        Scenes.Register();
    }

    public void Dispose()
    {
        Host.Reset();
    }

    /// <summary>Opens a scene and runs its first frame.</summary>
    protected static void Open(string scene)
    {
        Host.Open(scene);
        Host.Step();
    }

    /// <summary>A new start of the program: everything ends, the saved files stay.</summary>
    protected static void Restart(string scene)
    {
        Host.Reset();
        Open(scene);
    }

    protected static T One<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectsOfType<T>()[0];
    }

    protected static Transform Named(string name)
    {
        return GameObject.Find(name).transform;
    }

    protected static Touch Finger(float x, float y, TouchPhase phase)
    {
        return new Touch { fingerId = 1, position = new Vector2(x, y), phase = phase };
    }
}
