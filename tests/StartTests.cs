/*
 * Tests level loading and downloads. LoadByStep instances its prefab paths over frames, limited on
 * a low-end device. It can also load from a bundle file already in DownloadManager.DIR.
 * DownloadManager downloads from a file URL set in SHOOTER_DOWNLOAD_URL and reports progress and
 * finish through events. Polling loops run frames with short sleeps because loading and
 * downloading finish off the frame loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Jalrinor.Net;
using UnityEngine;
using Xunit;

public class StartTests : Scene
{
    public override void Dispose()
    {
        // Both variables are process-wide and are cleared so they do not leak into later tests.
        Environment.SetEnvironmentVariable("UNITY_SYSTEM_MEMORY", null);
        Environment.SetEnvironmentVariable("SHOOTER_DOWNLOAD_URL", null);
        base.Dispose();
    }

    /// <summary>
    /// The object is created inactive so the component's fields can be set before it starts.
    /// </summary>
    static GameObject Inactive(string name) { var go = new GameObject(name); go.SetActive(false); return go; }

    [Fact]
    public void LoadByStepLoadsItsPathsTwoFramesApartOnlyUpToLowIndexOnALowEndDevice()
    {
        Environment.SetEnvironmentVariable("UNITY_SYSTEM_MEMORY", "512");
        var go = Inactive("props");
        var step = go.AddComponent<LoadByStep>();
        step.paths = new List<string> { "Props/a", "Props/b", "Props/c" };
        step.lowIndex = 1;
        go.SetActive(true);
        Func<string> children = () => string.Join(",", go.transform.Cast<Transform>().Select(t => t.name));
        // With lowIndex 1 on 512 memory, "a" appears on the first frame and nothing is added on
        // the second. "b" follows later, and "c" is never loaded.
        Frames(1);
        Assert.Equal("a(Clone)", children());
        Frames(1);
        Assert.Equal("a(Clone)", children());
        Frames(10);
        Assert.Equal("a(Clone),b(Clone)", children());
    }

    [Fact]
    public void LoadByStepFromADownloadedBundleParentsTheInstance()
    {
        Directory.CreateDirectory(DownloadManager.DIR);
        // Only the file's presence under DIR matters here. The test checks that the resulting
        // instance becomes a child of the loader.
        File.WriteAllBytes(DownloadManager.DIR + "crate.unity3d", new byte[1]);
        var go = Inactive("props");
        var step = go.AddComponent<LoadByStep>();
        step.loadInAssetBundle = true;
        step.paths = new List<string> { "Props/Crate" };
        go.SetActive(true);
        for (int i = 0; i < 300 && go.transform.childCount == 0; i++) { Frames(1); Thread.Sleep(5); }
        Assert.Equal("Crate(Clone)", go.transform.GetChild(0).name);
    }

    [Fact]
    public void MissionPackDownloadReportsProgressAndFinishThenExistsAndAMissingPackFails()
    {
        string source = Path.Combine(Application.persistentDataPath, "server");
        Directory.CreateDirectory(source);
        byte[] pack = new byte[200000];
        new System.Random(1).NextBytes(pack);
        File.WriteAllBytes(Path.Combine(source, "terrain_desert_1-desert_1.unity3d"), pack);
        // The trailing slash lets file names be appended to the file URI of the source folder.
        Environment.SetEnvironmentVariable("SHOOTER_DOWNLOAD_URL", new Uri(source).AbsoluteUri + "/");
        var progress = new List<long>();
        var finished = new Dictionary<string, State>();
        Action<IDownloader> onProgress = d => progress.Add(d.CurrentSize), onFinish = d => finished[d.Id] = d.CurrentState;
        var manager = DownloadManager.Instance;
        manager.onProgress += onProgress;
        manager.onFinish += onFinish;
        try
        {
            manager.Download("MissionGroup_2", "terrain_desert_1-desert_1.unity3d", "", "", false);
            // The second pack has no source file, so it must finish with FAILURE.
            manager.Download("MissionGroup_3", "missing.unity3d", "", "", false);
            // The downloader is registered under its id while running. After it finishes,
            // GetDownloader returns null.
            Assert.NotNull(manager.GetDownloader("MissionGroup_2"));
            for (int i = 0; i < 500 && finished.Count < 2; i++) { Frames(1); Thread.Sleep(5); }
        }
        finally { manager.onProgress -= onProgress; manager.onFinish -= onFinish; }
        // The last progress report equals the full 200000 bytes, and the saved file matches the
        // source byte for byte.
        Assert.Equal(pack.Length, progress.Last());
        Assert.Equal(State.SUCCESS, finished["MissionGroup_2"]);
        Assert.Equal(State.FAILURE, finished["MissionGroup_3"]);
        Assert.Null(manager.GetDownloader("MissionGroup_2"));
        Assert.True(DownloadManager.Exists("terrain_desert_1-desert_1.unity3d"));
        Assert.False(DownloadManager.Exists("missing.unity3d"));
        Assert.Equal(pack, File.ReadAllBytes(DownloadManager.DIR + "terrain_desert_1-desert_1.unity3d"));
    }
}
