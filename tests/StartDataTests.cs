/*
 * Tests startup pieces driven frame by frame: LoadPlaying building a level in stages, the sound
 * manager following the sound and music settings, and ShooterSceneLoading preparing data and
 * loading ShooterMain. Results are read from the scene's root objects, from an event posted
 * through EventManager, and from log lines captured by the Scene base.
 */
using System;
using System.Linq;
using System.Threading;
using Jalrinor.Cs;
using Jalrinor.Events;
using Jalrinor.Excel;
using UnityEngine;
using Xunit;

// Needs GameContext (SetKvPref), ShooterData, MissionInfo and ShooterSceneParam (data, proto areas):
// off the test build (tests/Tests.csproj) until they are merged.
public class StartDataTests : Scene
{
    public override void Dispose()
    {
        // Environment variables are process-wide, so the memory value one test sets is cleared
        // here before later tests run.
        Environment.SetEnvironmentVariable("UNITY_SYSTEM_MEMORY", null);
        base.Dispose();
    }

    [Fact]
    public void LoadPlayingBuildsTheLowEndLevelThenGlobalEffectsAndGameAndPostsItself()
    {
        // A reported 512 of system memory makes the low-end path run, which is why
        // "Desert_Terrain_Low(Clone)" is expected below.
        Environment.SetEnvironmentVariable("UNITY_SYSTEM_MEMORY", "512");
        ShooterSceneParam.SetSceneParam("ShooterPlaying", new PlayingSceneParam { missionInfo = new MissionInfo { mission_scene = "Terrain_Desert_1-Desert_1" } });
        LoadPlaying posted = null;
        Action<LoadPlaying> onLoaded = p => posted = p;
        EventManager.Instance.Register(onLoaded);
        var go = new GameObject("level");
        // The object stays inactive while the four scene paths are set, and activating it
        // afterwards lets the component start with them in place.
        go.SetActive(false);
        var level = go.AddComponent<LoadPlaying>();
        level.sceneStatic = "Levels/Desert_Static";
        level.sceneDynamic = "Levels/Desert_Dynamic";
        level.sceneBlindage = "Levels/Desert_Blindage";
        level.sceneTerrain = "Levels/Desert_Terrain";
        go.SetActive(true);
        // Lists root object names in scene order and leaves out "Handler".
        Func<string> roots = () => string.Join(",", UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null && t.name != "Handler").Select(t => t.name));
        // After 6 frames come the static part, the low terrain, _Global and _EffectsManager. Game
        // is added within the next 45 frames, and the event is posted only after a further 45.
        Frames(6);
        Assert.Equal("level,Desert_Static(Clone),Desert_Terrain_Low(Clone),_Global(Clone),_EffectsManager", roots());
        Frames(45);
        Assert.EndsWith(",Game(Clone)", roots());
        Assert.Null(posted);
        Frames(45);
        EventManager.Instance.Unregister(onLoaded);
        Assert.Same(level, posted);
    }

    [Fact]
    public void SoundPlaysByNameAndStaysSilentWhileTheSettingsSaySo()
    {
        var context = Singleton<GameContext>.Instance;
        context.SetKvPref("setting_sound", true);
        context.SetKvPref("setting_music", false);
        var sounds = SingletonScript<ShooterSoundManager>.Instance;
        Frames(1);
        sounds.PlayEffect("fx_button1");
        sounds.PlayMusic("m_startmenu");
        context.SetKvPref("setting_music", true);
        context.SetKvPref("setting_sound", false);
        sounds.PlayEffect("fx_button1");
        // Substring(8) removes the "[Audio] " prefix. The effect played with sound turned off logs
        // "stop fx_button1" instead of a play.
        Assert.Equal(new[] { "play fx_button1", "play m_startmenu", "stop fx_button1" },
            log.Where(l => l.StartsWith("[Audio]")).Select(l => l.Substring(8)));
    }

    [Fact]
    public void TheStartPreparesTheDataOnAWorkerThreadStopsTheMenuMusicAndLoadsShooterMain()
    {
        new GameObject("loading").AddComponent<ShooterSceneLoading>();
        // Polls at most 300 frames, each followed by a 5 ms sleep, until the loaded line appears,
        // since the data is prepared off the main thread.
        for (int i = 0; i < 300 && !log.Contains("[SceneLoading] loaded ShooterMain"); i++) { Frames(1); Thread.Sleep(5); }
        Assert.True(ShooterData.sPrepared);
        Assert.Contains("[Audio] stop m_startmenu2", log);
        Assert.Contains("[SceneLoading] loaded ShooterMain", log);
    }
}
