using System;
using System.Collections.Generic;
using System.Reflection;
using Jalrinor.Cs;
using Jalrinor.Events;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Base of every test: a fresh empty scene, its own save folder, and the log captured.</summary>
public abstract class Scene : IDisposable
{
    protected readonly List<string> log = new List<string>();
    private readonly Action<string, LogType> onLog;

    protected Scene()
    {
        PlayerLoop.Reset();
        // A fixed seed makes random picks repeat from run to run.
        UnityEngine.Random.seed = 1;
        // Drops these singletons, so each test builds new ones.
        Fresh(typeof(Singleton<GameContext>)); Fresh(typeof(Singleton<EventManager>)); Fresh(typeof(Singleton<Jalrinor.Scenes.SceneManager>));
        // A new temp folder per test keeps saved data from carrying over between tests.
        Environment.SetEnvironmentVariable("UNITY_DATA_PATH", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "shooter-tests-" + Guid.NewGuid().ToString("N")));
        onLog = (text, type) => log.Add(text);
        Debug.onLog += onLog;
    }

    public virtual void Dispose()
    {
        // Unhooked, so later tests no longer append to this test's log.
        Debug.onLog -= onLog;
        PlayerLoop.Reset();
    }

    /// <summary>Drops a static singleton (the field sInstance): the next Instance is a new one.</summary>
    protected static void Fresh(Type type)
    {
        type.GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    protected static void Frames(int count, float dt = 1f / 30f)
    {
        for (int i = 0; i < count; i++) PlayerLoop.RunFrame(dt);
    }
}
