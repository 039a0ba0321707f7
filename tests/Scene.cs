using System;
using System.Collections.Generic;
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
        Environment.SetEnvironmentVariable("UNITY_DATA_PATH", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "shooter-tests-" + Guid.NewGuid().ToString("N")));
        // The save's listeners belong to the last test's objects: GameContext outlives them.
        ((System.Collections.IDictionary)typeof(GameContext).GetField("listeners", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(GameContext.Instance)).Clear();
        onLog = (text, type) => log.Add(text);
        Debug.onLog += onLog;
    }

    public virtual void Dispose()
    {
        Debug.onLog -= onLog;
        PlayerLoop.Reset();
    }

    protected static void Frames(int count, float dt = 1f / 30f)
    {
        for (int i = 0; i < count; i++) PlayerLoop.RunFrame(dt);
    }
}
