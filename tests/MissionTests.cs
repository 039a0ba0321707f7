/*
 * Exercises the mission flow of the shooter UI end to end: choosing a level, the ready screen,
 * paying energy, loading a level, battle results, level-up, where part fragments drop, trying a
 * weapon, the tutorials, downloading a chapter and the unlock tip. Each test builds its scene
 * through MissionScenes and advances the engine with Frames. It taps objects through
 * UICamera.Click, then reads the UI state name from the ShooterUIManager singleton and labels or
 * sprites found by name in GameObjectPool. The selected mission and the main scene's return state
 * travel between screens as scene parameters. Every test ends its checks with NoErrors on the
 * captured log.
 */
using System.Linq;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Scenes;
using UnityEngine;
using Xunit;

public class MissionTests : Scene
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every test. It clears both
    /// scene parameters and the daily bonus states, so a mission or return state left by one test
    /// cannot steer the next one.
    /// </summary>
    public MissionTests()
    {
        SceneManager.Instance.SetSceneParam("ShooterMain", null);
        SceneManager.Instance.SetSceneParam("ShooterPlaying", null);
        ShooterDailyBonus.Instance.ClearDailyStates();
    }

    /// <summary>
    /// Removes the download base URL set by the chapter download test before the base tears the
    /// scene down, so later tests do not pick it up.
    /// </summary>
    public override void Dispose()
    {
        System.Environment.SetEnvironmentVariable("SHOOTER_DOWNLOAD_URL", null);
        base.Dispose();
    }

    /// <summary>
    /// Tests whose click leads to a scene load copy this reference first and assert on the copy,
    /// which is the manager that handled the click.
    /// </summary>
    static ShooterUIManager Ui { get { return ShooterUIManager.Instance; } }

    /// <summary>
    /// Passing 0 frames lets a test check the state right after the tap, before later frames move
    /// on to the next scene.
    /// </summary>
    void Click(string name, int frames = 20)
    {
        UICamera.Click(GameObjectPool.Instance.Find(name));
        Frames(frames);
    }

    /// <summary>
    /// The whole log goes into the failure message, so a failing run shows what was logged before
    /// the error.
    /// </summary>
    void NoErrors()
    {
        Assert.False(log.Any(l => l.StartsWith("Error") || l.StartsWith("Exception")), string.Join("\n", log));
    }

    [Fact]
    public void LevelSelectListsTheChapterLocksMissionsAndOpensReadyForAnOpenOne()
    {
        MissionScenes.Menu();
        Frames(30);
        // The mission button on the main menu opens the level list for chapter 1.
        Click("mainmenu_01_mission01");
        Assert.Equal("STATE_LEVEL", Ui.currentStateName);
        var groups = GameObjectPool.Instance.FindComponent<MissionGroupAdapter>("_UI");
        Assert.Equal("Chapter 1", groups.chapter.text);
        var views = groups.missionInfoAdapter.views;
        // Four mission views are shown. Only the first is open, so its lock sprite is hidden and
        // the locks on views 1 to 3 are shown.
        Assert.Equal(4, views.Count(v => v.activeSelf));
        var locks = views.Take(4).Select(v => v.transform.Find("missioninfo_01_panelbtn01/missioninfo_01_lock01").GetComponent<UISprite>().enabled);
        Assert.Equal(new[] { false, true, true, true }, locks);
        // Tapping the open mission's button records MissionInfo_01 as current and stores it in the
        // playing scene parameter, which is where the ready screen takes its name from.
        UICamera.Click(views[0].transform.Find("missioninfo_01_panelbtn01/missioninfo_01_btn201").gameObject);
        Frames(20);
        Assert.Equal("STATE_READY", Ui.currentStateName);
        Assert.Equal("MissionInfo_01", GameContext.Instance.tmp_current_mission);
        Assert.Equal("First Contact", ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying").missionInfo.name);
        Assert.Equal("First Contact", GameObjectPool.Instance.FindComponent<ReadyAdapter>("_UI").missionName.text);
        NoErrors();
    }

    /// <summary>
    /// Only stores the mission from the data tables as the playing scene's parameter and leaves the
    /// UI state alone, so callers follow with Ui.Next to open a screen.
    /// </summary>
    static void Play(string missionId)
    {
        var param = new PlayingSceneParam { missionInfo = ShooterData.Instance.GetDataItem<MissionInfo>(missionId) };
        ShooterSceneParam.SetSceneParam("ShooterPlaying", param);
    }

    [Fact]
    public void ReadyShowsTheMissionAndStartSpendsEnergyToLoadTheBattle()
    {
        MissionScenes.Menu();
        Frames(30);
        Play("MissionInfo_01");
        Ui.Next("STATE_READY");
        Frames(20);
        var ready = GameObjectPool.Instance.FindComponent<ReadyAdapter>("_UI");
        // Mission 01 costs 3 energy, and after start the count is 27, so play starts from 30
        // energy (30 - 3 = 27).
        Assert.Equal("3", ready.energyCost.text);
        Assert.Equal("lvstyle_01", ready.missionTypeBg.spriteName);
        Assert.True(ready.machineGunPowerPassBg.enabled && ready.sniperPowerPassBg.enabled);
        Assert.Equal("Get 3 head shots", ready.targetLabel2.text);
        Assert.Equal("starframe_01", ready.targetIcon2.spriteName);
        Assert.Equal("gold_01", ready.drop1.spriteName);
        // The change button swaps the primary weapon to WeaponInfo_02, and the weapon panel shows
        // its name.
        Click("ready_01_change01");
        Assert.Equal("WeaponInfo_02", GameContext.Instance.player_weapon1);
        Assert.Equal("M24 Sniper", GameObjectPool.Instance.FindComponent<WeaponAdapter>("_UI").weaponName.text);
        var ui = Ui;
        // With 0 frames the loading state is checked first. Two frames later the energy is spent
        // and the mission loading scene targets the mission's terrain.
        Click("ready_01_start01", 0);
        Assert.Equal("STATE_LOADING_MISSION", ui.currentStateName);
        NoErrors();
        Frames(2);
        Assert.Equal(27, ShooterData.Instance.GetEnergyInfo().count);
        Assert.Equal("ShooterLoadingMission", Application.loadedLevelName);
        Assert.Equal("Terrain_Desert_1", SceneManager.Instance.targetLevelName);
    }

    [Fact]
    public void StartWithoutEnoughEnergyOpensTheEnergyScreenUnlessEnergyIsFree()
    {
        MissionScenes.Menu();
        Frames(30);
        // Two energy is below the cost of 3, so start opens the energy screen instead of loading.
        ShooterData.Instance.GetEnergyInfo().count = 2;
        Play("MissionInfo_01");
        Ui.Next("STATE_READY");
        Frames(20);
        Click("ready_01_start01");
        Assert.Equal("STATE_ENERGY", Ui.currentStateName);
        Assert.True(GameObjectPool.Instance.Find("energy_01panel").activeSelf);
        // With free energy set, closing the energy screen returns to ready. The cost there reads
        // 0, and start loads without touching the 2 remaining energy.
        GameContext.Instance.tmp_energy_free = true;
        Click("energy_01_close01");
        Assert.Equal("0", GameObjectPool.Instance.FindComponent<ReadyAdapter>("_UI").energyCost.text);
        var ui = Ui;
        Click("ready_01_start01", 0);
        Assert.Equal("STATE_LOADING_MISSION", ui.currentStateName);
        Assert.Equal(2, ShooterData.Instance.GetEnergyInfo().count);
        NoErrors();
    }

    [Fact]
    public void AfterAFailureReadyOffersEmergencySupportThatBuysTheSkills()
    {
        MissionScenes.Menu();
        // The main scene opens straight into STATE_READY with one recorded failure, and this turns
        // into the lose-guide dialog within 30 frames.
        ShooterSceneParam.SetSceneParam("ShooterMain", new MainSceneParam { uiStateName = "STATE_READY" });
        GameContext.Instance.tmp_failed = 1;
        Play("MissionInfo_03");
        // Seeding the random generator makes any random choice in the offer repeat from run to
        // run.
        Random.InitState(2);
        Frames(30);
        Assert.Equal("STATE_LOSE_GUIDE", Ui.currentStateName);
        var dialog = GameObjectPool.Instance.FindComponent<TipsDialog>("LoseGuideDialog");
        Assert.Equal("Emergency Support", dialog.titleLabel.text);
        // The first character of the count label is skipped before parsing. Buying must then
        // record exactly that count as purchased support.
        int count = int.Parse(GameObjectPool.Instance.FindComponent<UILabel>("loseguide_dialog_txt03").text.Substring(1));
        // Cash and gold are summed, so the price check holds whichever of the two pays.
        System.Func<int> money = () => ShooterData.Instance.GetItemInfo("item01").count + ShooterData.Instance.GetItemInfo("item02").count;
        int before = money();
        UICamera.Click(dialog.positiveBtn.gameObject);
        Frames(20);
        Assert.Equal("STATE_READY", Ui.currentStateName);
        Assert.Equal(count, GameContext.Instance.st_support_purchased);
        Assert.True(GameContext.Instance.tmp_failed_showed);
        // The price on the positive button equals how much the two currencies dropped.
        Assert.Equal(int.Parse(dialog.positiveLabel.text), before - money());
        NoErrors();
    }

    [Fact]
    public void LoadingScreenShowsTheTasksAndATapAfterTheLevelIsBuiltStartsTheGame()
    {
        // Only the data scene is built. The mission and target terrain are set by hand so the
        // loading screen loads that level.
        Scenes.Data();
        Play("MissionInfo_01");
        SceneManager.Instance.targetLevelName = "Terrain_Desert_1";
        var screen = MissionScenes.LoadingScreen();
        // Collects every game event posted while the level starts. The listener is removed in
        // finally so a failed assert cannot leave it active for later tests.
        var events = new System.Collections.Generic.List<GameEvent.GameEventType>();
        System.Action<GameEvent> onEvent = e => events.Add(e.gameEventType);
        Jalrinor.Events.EventManager.Instance.Register(onEvent);
        try
        {
            // The load needs real time as well as frames, so this polls up to 300 frames with a
            // short sleep. The assert after the loop catches a timeout.
            for (int i = 0; i < 300 && Application.loadedLevelName != "Terrain_Desert_1"; i++) { Frames(1); System.Threading.Thread.Sleep(5); }
            Assert.Equal("Terrain_Desert_1", Application.loadedLevelName);
            Assert.Equal("Get 3 head shots", screen.taskDescriptions[1].text);
            Assert.False(screen.tapToStart.enabled);
            // Adds the playing loader and the camera action behaviours. The behaviours are
            // disabled so their own frame code does not run.
            Scenes.Go("LoadPlaying").AddComponent<LoadPlaying>();
            var rig = Scenes.Go("_CameraAction", null, typeof(Camera)); // the level's camera rig, tuned on GameInit
            foreach (var t in new[] { typeof(IdleAction), typeof(MovingAction), typeof(AimAction), typeof(SniperAction), typeof(StrafeAction) })
                ((Behaviour)rig.AddComponent(t)).enabled = false;
            // A tap before tap-to-start is shown must not post any event.
            UICamera.Click(screen.bgLayer);
            Assert.Empty(events);
            // After 160 frames the loading tips give way to tap-to-start. The second tap posts
            // GameInit and then GameStart, in that order.
            Frames(160);
            Assert.True(screen.tapToStart.enabled && !screen.loadingTips.enabled);
            UICamera.Click(screen.bgLayer);
        }
        finally { Jalrinor.Events.EventManager.Instance.Unregister(onEvent); }
        Assert.Equal(new[] { GameEvent.GameEventType.GameInit, GameEvent.GameEventType.GameStart }, events.ToArray());
        NoErrors();
    }

    [Fact]
    public void WinGrantsCashAndTaskStarsAndNextUnlocksTheNextMissionsReady()
    {
        // The battle ends with 120 unbanked cash, 50 exp and 3 head shots. The 3 head shots meet
        // the mission's "Get 3 head shots" task.
        MissionScenes.Battle("MissionInfo_01");
        GameContext.Instance.player_money_tmp = 120;
        GameContext.Instance.player_exp_tmp = 50;
        GameContext.Instance.og_head_shot = 3;
        int cash = ShooterData.Instance.GetItemInfo("item01").count;
        Frames(70);
        var ui = Ui;
        ui.Next("STATE_WIN");
        Frames(5);
        // Entering STATE_WIN moves the unbanked cash into item01 and the exp into player_exp.
        Assert.Equal("+120", GameObjectPool.Instance.FindComponent<UILabel>("win_01_cash").text);
        Assert.Equal(cash + 120, ShooterData.Instance.GetItemInfo("item01").count);
        Assert.Equal(50, GameContext.Instance.player_exp);
        var mission = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying").missionInfo;
        Assert.Equal(2, mission.GetFinishedTaskCount());
        Assert.Equal("starframe_01", GameObjectPool.Instance.FindComponent<UISprite>("win_01_star03").spriteName);
        // Next is checked with 0 frames. Two frames later mission 02 is open and current, and the
        // main scene will reopen at STATE_READY through the loading scene.
        Click("win_01_btn01", 0);
        Assert.Equal("STATE_LOADING_MISSION", ui.currentStateName);
        NoErrors();
        Frames(2);
        Assert.False(ShooterData.Instance.GetDataItem<MissionInfo>("MissionInfo_02").is_locked);
        Assert.Equal("MissionInfo_02", GameContext.Instance.tmp_current_mission);
        Assert.Equal("STATE_READY", ShooterSceneParam.GetSceneParam<MainSceneParam>("ShooterMain").uiStateName);
        Assert.Equal("ShooterLoading", Application.loadedLevelName);
        Assert.Equal("ShooterMain", SceneManager.Instance.targetLevelName);
    }

    [Fact]
    public void LoseCountsAFailureQuitGoesToReadyAndRestartReplaysForEnergy()
    {
        // A loss raises the failure count to 1 and drops the unbanked 120 cash to 0.
        MissionScenes.Battle("MissionInfo_01");
        GameContext.Instance.player_money_tmp = 120;
        Frames(70);
        Ui.Next("STATE_LOSE");
        Frames(5);
        Assert.Equal(1, GameContext.Instance.tmp_failed);
        Assert.Equal(0, GameContext.Instance.player_money_tmp);
        // btn02 quits to the main scene with STATE_READY as its return state.
        Click("lose_01_btn02", 0);
        NoErrors();
        Frames(2);
        Assert.Equal("STATE_READY", ShooterSceneParam.GetSceneParam<MainSceneParam>("ShooterMain").uiStateName);
        Assert.Equal("ShooterMain", SceneManager.Instance.targetLevelName);
        // In the second battle btn01 restarts, paying 3 energy again (30 to 27) and loading the
        // same terrain.
        MissionScenes.Battle("MissionInfo_01");
        Frames(70);
        Ui.Next("STATE_LOSE");
        Frames(5);
        Click("lose_01_btn01", 2);
        Assert.Equal(27, ShooterData.Instance.GetEnergyInfo().count);
        Assert.Equal("ShooterLoadingMission", Application.loadedLevelName);
        Assert.Equal("Terrain_Desert_1", SceneManager.Instance.targetLevelName);
    }

    [Fact]
    public void AWinWithEnoughExpLevelsUpGrantsTheRewardAndTheGainsAndItsButtonGoesBackToAskForARating()
    {
        // 70 saved plus 39 gained is 109 exp. GetLevel maps 99 to level 1 and 100 to level 2, so
        // this win crosses into level 2.
        MissionScenes.Battle("MissionInfo_01");
        GameContext.Instance.player_exp = 70;
        GameContext.Instance.player_exp_tmp = 39;
        int gold = ShooterData.Instance.GetItemInfo("item02").count;
        Frames(70);
        Ui.Next("STATE_WIN");
        // No tap is made: within 60 frames the win screen moves on to STATE_LEVELUP.
        Frames(60);
        Assert.Equal("STATE_LEVELUP", Ui.currentStateName);
        Assert.Equal(2, GameContext.Instance.player_level);
        // Level 2 raises HP from 1000 to 1100 and the energy limit from 30 to 31. The labels show
        // old -> new, with the new value in NGUI green color markup.
        Assert.Equal(1100, GameContext.Instance.player_hp);
        Assert.Equal(31, ShooterData.Instance.GetEnergyInfo().count_limit);
        // GetLevel on its own: 0 and 99 give 1, 100 gives 2, 99999 gives 10.
        Assert.Equal(new[] { 1, 1, 2, 10 }, new[] { 0, 99, 100, 99999 }.Select(new ShooterLevelUp().GetLevel));
        var adapter = GameObjectPool.Instance.FindComponent<LevelupAdapter>("_UI");
        Assert.Equal("Level 2", adapter.level.text);
        Assert.Equal("+ 800", adapter.rewardCount.text);
        Assert.Equal(gold + 800, ShooterData.Instance.GetItemInfo("item02").count);
        Assert.Equal("HP: 1000 -> [00ff00]1100[-]", GameObjectPool.Instance.FindComponent<UILabel>("levelup_01_txt103").text);
        Assert.Equal("Energy: 30 -> [00ff00]31[-]", GameObjectPool.Instance.FindComponent<UILabel>("levelup_01_txt104").text);
        // Closing the level-up panel hides it and shows the rating dialog.
        Click("levelup_01_btn01");
        Assert.Equal("STATE_RATE", Ui.currentStateName);
        Assert.False(GameObjectPool.Instance.Find("levelup_01panel").activeSelf);
        Assert.Equal("Rate Us", GameObjectPool.Instance.FindComponent<TipsDialog>("RateDialog").titleLabel.text);
        NoErrors();
    }

    [Fact]
    public void PartFragmentsListTheMissionsDroppingThePartAndAnOpenOneOpensReady()
    {
        MissionScenes.Menu();
        Frames(30);
        // With PART_ATT as the current part, the not-enough event for its fragment item opens
        // STATE_PARTFRAG. That screen lists, in order, the missions that drop the fragment.
        GameObjectPool.Instance.FindComponent<WeaponGoList>("_UI").currentPart = "PART_ATT";
        Ui.Next("STATE_LEVEL");
        Frames(20);
        var frag = ShooterData.Instance.GetItemInfo("part_frag_att");
        Jalrinor.Events.EventManager.Instance.Post(new ShooterData.ItemInfoEvent(frag, ShooterData.ItemInfoEvent.Type.NotEnough));
        Frames(10);
        Assert.Equal("STATE_PARTFRAG", Ui.currentStateName);
        var rows = GameObjectPool.Instance.FindComponent<PartFragAdapter>("_UI").views;
        Assert.Equal(new[] { "First Contact", "City Gate" }, rows.Select(r => r.transform.Find("missiondialog_text4").GetComponent<UILabel>().text));
        // The second row's mission is not open, so its button leaves the state at STATE_PARTFRAG.
        // The first row's button opens ready for that mission.
        UICamera.Click(rows[1].transform.Find("missiondialog_btn01").gameObject);
        Frames(10);
        Assert.Equal("STATE_PARTFRAG", Ui.currentStateName);
        UICamera.Click(rows[0].transform.Find("missiondialog_btn01").gameObject);
        Frames(20);
        Assert.Equal("STATE_READY", Ui.currentStateName);
        Assert.Equal("First Contact", GameObjectPool.Instance.FindComponent<ReadyAdapter>("_UI").missionName.text);
        NoErrors();
    }

    [Fact]
    public void TryingAWeaponPlaysTheCurrentMission()
    {
        MissionScenes.Menu();
        Frames(30);
        Play("MissionInfo_01");
        Ui.Next("STATE_READY");
        Frames(20);
        // STATE_TRY receives the weapon to try. Its buy button starts the current mission, here
        // mission 01.
        Ui.Next("STATE_TRY", ShooterData.Instance.GetWeaponInfo("WeaponInfo_03"));
        Frames(10);
        var adapter = GameObjectPool.Instance.FindComponent<TryAdapter>("TryAdapter");
        Assert.Equal("AK Assault", adapter.name.text);
        var ui = Ui;
        UICamera.Click(adapter.buy.gameObject);
        Frames(7);
        Assert.Equal("STATE_LOADING_MISSION", ui.currentStateName);
        // Back is off in the loading state, and the usual 3 energy is spent.
        Assert.False(ui.canBack);
        Assert.Equal(27, ShooterData.Instance.GetEnergyInfo().count);
        NoErrors();
    }

    [Fact]
    public void MainMenuTutorialGuidesMissionButtonFirstMissionAndStart()
    {
        // The tutorial tests build the menu with true. The guider's first text then points at the
        // mission button.
        MissionScenes.Menu(true);
        Frames(40);
        var guider = SingletonScript<UIGuider>.Instance;
        Assert.Equal("Click mission button\nto select a mission", guider.guideContent.text);
        // Each tap goes to guider.currentGuide. It moves from the mission button to the first
        // mission view (MissionInfo001), and then to ready_01_start01_guide.
        UICamera.Click(guider.currentGuide);
        Frames(40);
        Assert.Equal("STATE_LEVEL", Ui.currentStateName);
        Assert.Equal("MissionInfo001", guider.currentGuide.name);
        Assert.True(guider.arrowBottomRight.arrowSprite.enabled);
        UICamera.Click(guider.currentGuide.transform.Find("missioninfo_01_panelbtn01/missioninfo_01_btn201").gameObject);
        Frames(30);
        Assert.Equal("STATE_READY", Ui.currentStateName);
        Assert.Equal("ready_01_start01_guide", guider.currentGuide.name);
        // The duplicate arrow is checked only through the child count that the change button ends
        // up with.
        guider.ShowArrowDuplicate("ready_01_change01", UIGuider.ArrowDirection.TopLeft);
        Assert.Equal(5, GameObjectPool.Instance.Find("ready_01_change01").transform.childCount);
        var ui = Ui;
        // Start under the tutorial marks the mission tutorial done and counts one finished
        // tutorial. It still spends the 3 energy.
        UICamera.Click(guider.currentGuide);
        Assert.Equal("STATE_LOADING_MISSION", ui.currentStateName);
        Assert.True(GameContext.Instance.tutorials_mission);
        Assert.Equal(1, GameContext.Instance.st_finish_totourial);
        Assert.Equal(27, ShooterData.Instance.GetEnergyInfo().count);
        NoErrors();
    }

    [Fact]
    public void UpgradeTutorialRunsForAnOwnedWeaponAndEndsDone()
    {
        MissionScenes.Menu(true);
        // The upgrade tutorial is started by hand. It guides to btn31 on weapon_01_panel51 and
        // then to btn10 on the buy panel. The flag turns true only after that second tap, and the
        // dark backdrop is hidden afterwards.
        GameContext.Instance.tutorials_mission = true;
        MissionScenes.WeaponScreen();
        Frames(30);
        GameObjectPool.Instance.FindComponent<MainMenuTutorialManager>("MainMenuTutorialManager").StartUpgrade();
        Frames(10);
        var guider = SingletonScript<UIGuider>.Instance;
        Assert.Equal("weapon_01_panel51", guider.currentGuide.name);
        UICamera.Click(guider.currentGuide.transform.Find("weapon_01_btn31").gameObject);
        Frames(20);
        Assert.Equal("weapon_01_panelbuy02", guider.currentGuide.name);
        Assert.False(GameContext.Instance.tutorials_upgrade);
        UICamera.Click(guider.currentGuide.transform.Find("weapon_01_btn10").gameObject);
        Frames(20);
        Assert.True(GameContext.Instance.tutorials_upgrade);
        Assert.False(guider.blackBg.activeSelf);
        NoErrors();
    }

    [Fact]
    public void AChapterToDownloadShowsItsPanelAndProgressThenItsMissionsWithTheirStarLimits()
    {
        // Two 300000-byte files go into a local folder. Its file URI plus a trailing slash becomes
        // the download base URL, so the download needs no network.
        string source = System.IO.Path.Combine(Application.persistentDataPath, "server");
        System.IO.Directory.CreateDirectory(source);
        foreach (string pack in new[] { "terrain_city_1.unity3d", "terrain_city_2.unity3d" })
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(source, pack), new byte[300000]);
        System.Environment.SetEnvironmentVariable("SHOOTER_DOWNLOAD_URL", new System.Uri(source).AbsoluteUri + "/");
        MissionScenes.Menu();
        Frames(30);
        Ui.Next("STATE_LEVEL");
        Frames(20);
        // level_01_btn51 opens the chapter that IsDownloaded(2) waits for. It is not downloaded
        // yet, so its panel shows the description and download button.
        Click("level_01_btn51");
        var missions = GameObjectPool.Instance.FindComponent<MissionGroupAdapter>("_UI").missionInfoAdapter;
        Assert.Equal("City streets", missions.downloadDescription.text);
        Assert.True(missions.downloadBtnGo.activeSelf);
        // The tap swaps the download button for the progress display without waiting a frame.
        UICamera.Click(missions.downloadClick.gameObject);
        Assert.True(missions.downloadProgressGo.activeSelf);
        Assert.False(missions.downloadBtnGo.activeSelf);
        // Polls up to 500 frames with sleeps for the download to finish. The progress label's
        // total must then end in /12.5MB.
        for (int i = 0; i < 500 && !ShooterData.Instance.IsDownloaded(2); i++) { Frames(1); System.Threading.Thread.Sleep(5); }
        Frames(20);
        Assert.EndsWith("/12.5MB", missions.downloadProgressLabel.text);
        // Switching to btn52 and back rebuilds the chapter panel, which now lists its missions.
        // The first mission's star limit label shows 6.
        Click("level_01_btn52");
        Click("level_01_btn51");
        Assert.True(missions.missionGo.activeSelf && missions.views[0].activeSelf);
        var limit = missions.views[0].transform.Find("missioninfo_01_panelbtn01/missioninfo_01_nub102").GetComponent<UILabel>();
        Assert.True(limit.enabled);
        Assert.Equal("6", limit.text);
        NoErrors();
    }

    [Fact]
    public void ReadyTipsANewlyUnlockedStrongerWeaponWithItsIcon()
    {
        MissionScenes.Menu();
        // At player level 3, WeaponInfo_03 becomes newly unlocked. Entering ready therefore shows
        // the unlock tip with its gun icon first, and clears the new flag while the weapon stays
        // unlocked.
        GameContext.Instance.player_level = 3;
        Frames(30);
        Play("MissionInfo_01");
        Ui.Next("STATE_READY");
        Frames(30);
        Assert.Equal("STATE_TIPS", Ui.currentStateName);
        var tips = GameObjectPool.Instance.FindComponent<TipsDialog>("TipsDialog");
        Assert.Equal("UNLOCK NEW WEAPON", tips.titleLabel.text);
        Assert.Equal("gun_03", tips.iconSprite.spriteName);
        var weapon = ShooterData.Instance.GetWeaponInfo("WeaponInfo_03");
        Assert.True(weapon.limit_unlocked && !weapon.isNewUnlock);
        UICamera.Click(tips.closeBtn.gameObject);
        Frames(20);
        Assert.Equal("STATE_READY", Ui.currentStateName);
        NoErrors();
    }
}
