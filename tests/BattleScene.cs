using System;
using System.Collections.Generic;
using System.Linq;
using Jalrinor.Cs;
using Jalrinor.Excel;
using UnityEngine;

/// <summary>
/// Builds what a level scene holds (Prefabs/Game over the mission's terrain; scenes are not written) and
/// prepares the Resources prefabs its code instantiates, as the game's assets would hold them.
/// Build(mission, player, aiCamp) gives the level, inactive parts first, active at once as a loaded
/// prefab; Start() is the loading screen's tap. Parts are public for the battle tests to reach.
/// </summary>
public class BattleScene
{
    public const string Head = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head";
    /// <summary>
    /// Names that appear in an AI's action list but are behaviours, not places; they get no cover.
    /// </summary>
    static readonly string[] Actions = { "Disappear", "Disappear_failed", "Patrol", "Idle", "Boss", "GrenadeSkill", "HealSkill", "RpgSkill", "Gen", "TNT" };

    public GameObject root, ui;
    public MissionInfo mission;
    public PlayerCampCommader playerCamp;
    public AICampCommander aiCamp;
    public MissionTerrain terrain;
    public PlayerBlindageGroup playerCovers;
    public CameraAction cameraAction;
    public InputSoldierController player;

    /// <summary>The level of missionId: its mission points (spawn and goto points, each a cover), the
    /// player's covers, the HUD and camera; with the player's soldier and the AI camp if asked; setup runs on the prepared save and data.</summary>
    public static BattleScene Build(string missionId = "MissionInfo_01", bool withPlayer = true, bool withAiCamp = true, Action setup = null)
    {
        Scenes.Data();
        // As a new run: the player's aim ray, cast at most every 0.05 s and kept in statics, starts uncached.
        typeof(InputSoldierController).GetField("sLastHitTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0f);
        Application.LoadLevel("ShooterPlaying");
        var scene = new BattleScene { mission = ShooterData.Instance.GetDataItem<MissionInfo>(missionId) };
        Singleton<GameContext>.Instance.tmp_current_mission = missionId;
        ShooterSceneParam.SetSceneParam("ShooterPlaying", new PlayingSceneParam { missionInfo = scene.mission });
        // Templates are made before setup runs, so weapons or characters that setup adds to the
        // data get none.
        Prefabs();
        if (setup != null) setup();
        scene.ui = Hud();
        var root = scene.root = new GameObject("Game(Clone)");
        // The root stays inactive while its parts are added, so no part wakes before the whole
        // level exists; it is activated at once below, as a loaded prefab would be.
        root.SetActive(false);
        Scenes.Add<GameManager>("_GameManager", root);
        var commander = Scenes.Go("_GameCommander", root, typeof(GameCommander));
        scene.playerCamp = commander.AddComponent<PlayerCampCommader>();
        commander.GetComponent<GameCommander>().campCommanders.Add(scene.playerCamp);
        if (withAiCamp) commander.GetComponent<GameCommander>().campCommanders.Add(scene.aiCamp = commander.AddComponent<AICampCommander>());
        scene.terrain = Scenes.Add<MissionTerrain>("MissionTerrain", root);
        // Each AI's spawn id, plus the part after the colon of every "name:point" entry in its
        // comma-separated list; entries without a colon are dropped.
        var points = scene.mission.AIInfos().SelectMany(a => new[] { a.spawn_id }.Concat(a.ai.Split(',').Where(s => s.Contains(':')).Select(s => s.Split(':')[1])));
        int x = 0;
        // Distinct gives a point named by several AIs one cover. Covers go 4 apart along x (4, 8,
        // 12…) at z 20, turned to face the player's side.
        foreach (string point in points.Except(Actions).Distinct())
            Cover(point, scene.terrain.gameObject, new Vector3(x += 4, 0, 20), 180).gameObject.AddComponent<MissionPoint>();
        scene.playerCovers = Scenes.Add<PlayerBlindageGroup>("PlayerBlindageGroup", root);
        scene.playerCovers.playerStart = Scenes.Go("playerStart", scene.playerCovers.gameObject).transform;
        scene.playerCovers.playerStart.position = new Vector3(0, 0, -4);
        AbsBlindage last = null;
        // Three covers at x -4, 0 and 4, each linked to its neighbours both ways, so moving left
        // and right walks the chain.
        for (int i = 1; i <= 3; i++)
        {
            AbsBlindage cover = Cover("player_cover_0" + i, scene.playerCovers.gameObject, new Vector3(4 * i - 8, 0, 0), 0);
            if (last != null) { last.nextBlindage = cover; cover.lastBlindage = last; }
            last = cover;
        }
        // The default is the middle cover (x 0): the one before the last.
        scene.playerCovers.defaultBlindage = last.lastBlindage;
        // The camera is built after the player because the idle action's lever and target hang
        // under the player.
        scene.cameraAction = Camera(withPlayer ? scene.player = Player(root) : null, root);
        root.SetActive(true);
        return scene;
    }

    /// <summary>The loading screen's tap (ShooterSceneLoadingMission.OnClick).</summary>
    public static void Start()
    {
        GameManager.Post(GameEvent.GameEventType.GameInit);
        GameManager.Post(GameEvent.GameEventType.GameStart);
    }

    /// <summary>A cover facing yaw, its hider standing at its place.</summary>
    public static AbsBlindage Cover(string name, GameObject parent, Vector3 position, float yaw)
    {
        var cover = Scenes.Add<AbsBlindage>(name, parent);
        cover.transform.position = position;
        cover.transform.rotation = Quaternion.Euler(0, yaw, 0);
        cover.shirkerPosition = cover.transform;
        return cover;
    }

    /// <summary>Makes go a soldier: the Biped bones the controllers look up (hand in its anim infos),
    /// animation, navigation agent, then the given behaviour tree and controller.</summary>
    public static AbsSoldierController Soldier(GameObject go, params Type[] components)
    {
        Transform bone = go.transform;
        // Builds the bone chain down to Head; bone ends at Head, so bone.parent.parent below is
        // Spine1, where the hand goes.
        foreach (string b in Head.Split('/')) bone = Scenes.Go(b, bone.gameObject).transform;
        Scenes.Go("UITag", bone.gameObject);
        var hand = Scenes.Go("Bip001 R Hand", bone.parent.parent.gameObject).transform;
        go.AddComponent<Animation>();
        go.AddComponent<CombatantAnimation>();
        go.AddComponent<NavMeshAgent>();
        // One of the given types must be an AbsSoldierController, or the next line gives null.
        foreach (Type t in components) go.AddComponent(t);
        var soldier = go.GetComponent<AbsSoldierController>();
        soldier.leftInfo = new AbsSoldierController.AnimInfo { handTrans = hand, throwHandTrans = hand };
        soldier.rightInfo = new AbsSoldierController.AnimInfo { handTrans = hand, throwHandTrans = hand };
        soldier.currentAnimInfo = new AbsSoldierController.AnimInfo();
        soldier.characterInfo = new CharacterInfo();
        return soldier;
    }

    static InputSoldierController Player(GameObject root)
    {
        var go = Scenes.Go("Player", root);
        // Kept inactive while the controller is added and weaponBack and weapons are set, so it
        // wakes with them in place.
        go.SetActive(false);
        var player = (InputSoldierController)Soldier(go, typeof(InputBehaviorTree), typeof(InputSoldierController));
        player.weaponBack = Scenes.Go("weaponBack", go).transform;
        player.weapons = new List<AbsWeapon>();
        go.SetActive(true);
        return player;
    }

    /// <summary>The player's camera rig (_CameraAction, the camera its child) with the actions the controllers switch between, behind the player.</summary>
    static CameraAction Camera(InputSoldierController player, GameObject root)
    {
        var go = Scenes.Go("_CameraAction", root);
        Scenes.Go("PlayerCamera", go, typeof(Camera)).tag = "MainCamera";
        // Inactive while the actions are added and wired, for the same reason as the player.
        go.SetActive(false);
        var action = go.AddComponent<CameraAction>();
        action.cameraActions = new List<AbsCameraAction>();
        foreach (Type t in new[] { typeof(IdleAction), typeof(MovingAction), typeof(AimAction), typeof(SniperAction), typeof(StrafeAction) })
        {
            var a = (AbsCameraAction)go.AddComponent(t);
            // Every action starts disabled.
            a.enabled = false;
            action.cameraActions.Add(a);
            var idle = a as IdleAction;
            // Only the idle action follows the player; without a player it holds no references.
            if (idle == null || player == null) continue;
            idle.refrenceTrans = player.transform;
            idle.leverTransform = Scenes.Go("lever", player.gameObject).transform;
            idle.leverTransform.localPosition = new Vector3(0.5f, 1.5f, 0);
            idle.targetTransform = Scenes.Go("target", player.gameObject).transform;
            idle.targetTransform.localPosition = new Vector3(0, 1.5f, 10);
        }
        ((AimAction)action.cameraActions[2]).theTransform = ((StrafeAction)action.cameraActions[4]).theTransform = go.transform;
        go.SetActive(true);
        return action;
    }

    /// <summary>The prefabs the battle instantiates: weapons by WeaponInfo ID, the RPG, and each
    /// character's soldier (hostage, oil drum) at its path.</summary>
    public static void Prefabs()
    {
        foreach (WeaponInfo w in ShooterData.Instance.SelectAll<WeaponInfo>())
            Template(AbsWeapon.PATH + w.ID, w.type == 2 ? typeof(SniperGun) : typeof(AbsGun));
        Template("Prefabs/Skill/WP_RPG_01", typeof(Rpg));
        foreach (CharacterInfo c in ShooterData.Instance.SelectAll<CharacterInfo>())
        {
            GameObject t = (GameObject)Resources.Load(c.path);
            // Resources.Load returns the same object each time, so a prefab with children was
            // built by an earlier Build in this run; skipping keeps its parts from being added
            // twice.
            if (t.transform.childCount > 0) continue;
            if (c.path.Contains("oil")) Scenes.Go("oil_drum", t, typeof(OilDrumController));
            else if (c.type == "Carrier" || c.type == "Uav") EnemyScenes.Vehicle(t, c);
            else
            {
                var ai = (AISoldierController)Soldier(t, c.type == "Hostage" ? typeof(AIHostageController) : c.type == "Boss" ? typeof(BossSoldierController) : typeof(AISoldierController), typeof(AISoldierBehaviorTree));
                // A deep clone, so changes made through the prefab's info leave the data row as it
                // was.
                ai.characterInfo = c.DeepClone();
                (ai.lookAt = t.AddComponent<LookAt>()).enabled = false;
                // The hand's parent is Spine1 (see Soldier), where the dummy look-at turns the
                // upper body.
                Transform spine = ai.leftInfo.handTrans.parent;
                (ai.dummyLookAt = spine.gameObject.AddComponent<DummyLookAt>()).parentTrans = spine;
                ai.dummyLookAt.enabled = false;
            }
        }
    }

    static void Template(string path, Type weapon)
    {
        GameObject t = (GameObject)Resources.Load(path);
        // An existing weapon means the template was made before; it is built once only.
        if (t.GetComponent<AbsWeapon>() == null) ((AbsWeapon)t.AddComponent(weapon)).firePosition = Scenes.Go("fire", t);
    }

    /// <summary>The battle HUD (Prefabs/_Global's UI): the widgets the player, tags and HUD tasks find by name.</summary>
    public static GameObject Hud()
    {
        var ui = Scenes.Go("_UI");
        foreach (string name in new[] { "war_01_item_02", "war_01_item_03", "war_01_health_01", "war_01_health_03", "war_01_gun2D_01", "war_01_gun2D_02",
            "combo_01_headshot", "drop_item", "war_01_ring_02", "war_01_btn51", "war_01_btn52", "war_01_btn51box", "war_01_btn52box",
            "combo_01_comboload01", "combo_01_combo02", "circle_01", "circle_02", "wing_01", "wing_02" })
            Scenes.Go(name, ui, typeof(UISprite));
        for (int i = 1; i <= 6; i++) { Scenes.Go("combo_0" + i, ui, typeof(UISprite)); Scenes.Go("combo_0" + i + "bg", ui, typeof(UISprite)); }
        Scenes.Go("new_combo", ui, typeof(UIPanel), typeof(TweenAlpha));
        Scenes.Go("crosshair", ui, typeof(UISprite), typeof(TweenStretchRelative));
        Scenes.Go("war_01_item_01", ui, typeof(UISprite), typeof(TweenScale));
        Scenes.Go("blood_low", ui, typeof(UISprite), typeof(TweenAlpha));
        for (int i = 1; i <= 3; i++) Scenes.Go("war_01_item_ring_0" + i, ui, typeof(UISprite), typeof(FuncProgress));
        foreach (string name in new[] { "war_01_healthnub01", "drop_item_txt", "combo_01_combotxt01" }) Scenes.Go(name, ui, typeof(UILabel));
        // The damage label starts inactive; hits show instantiated copies of it.
        Scenes.Go("damage", ui, typeof(UILabel), typeof(UIAnchor), typeof(TweenAnchor)).SetActive(false);
        foreach (string name in new[] { "idle_01panel", "aim_01panel", "sniper_01panel" }) Scenes.Go(name, ui, typeof(UIPanel));
        Scenes.Go("war_01_fire_01", ui, typeof(UISprite), typeof(UIStateInfo));
        foreach (string name in new[] { "enemy_info_01panel", "enemy_info_02panel" })
        {
            var tag = Scenes.Go(name, ui, typeof(UIPanel), typeof(UIAnchor), typeof(TweenAlpha));
            // Both enemy tag panels get the same child names.
            foreach (string label in new[] { "enemy_info_02_enemyname01", "scanning_progress_txt", "load_time" }) Scenes.Go(label, tag, typeof(UILabel));
            foreach (string sprite in new[] { "enemy_info_02_enemyhealth01", "enemy_info_02_enemyiteam01", "enemy_info_02_enemyinfobg01", "scanning_progress_bg", "enemy_info_02_enemytarget01", "load_bg", "load_progress" })
                Scenes.Go(sprite, tag, typeof(UISprite));
            Scenes.Go("scanning_progress", tag, typeof(UISprite), typeof(TweenProgress));
        }
        return ui;
    }
}
