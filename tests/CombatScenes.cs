using System.Linq;
using Jalrinor.UI;
using UnityEngine;

/// <summary>The battle as the player plays it: the level with the HUD's input joined (PlayingUIHandler on _UI,
/// each button sending its press/click through UIEvent), and enemies pinned in the camera's line as targets.</summary>
public static class CombatScenes
{
    /// <summary>The level of a mission after the tap, once the player crouches at its default cover.</summary>
    public static BattleScene Battle(System.Action setup = null)
    {
        var scene = BattleScene.Build("MissionInfo_01", true, true, setup);
        Rig(scene);
        // 170 frames cover the move to the default cover and the crouch.
        return Play(scene, 170);
    }

    /// <summary>The level after the tap with the player's vehicle (gatling, shield, rotating barrel) in place of the soldier.</summary>
    public static BattleScene Vehicle(out InputCarrierController carrier)
    {
        var scene = BattleScene.Build("MissionInfo_01", false);
        var go = Scenes.Go("Carrier", scene.root);
        go.SetActive(false);
        go.AddComponent<NavMeshAgent>();
        go.AddComponent<InputBehaviorTree>();
        Scenes.Go("carrier_body", go);
        carrier = go.AddComponent<InputCarrierController>();
        carrier.characterInfo = new Jalrinor.Excel.CharacterInfo();
        carrier.weapon = AbsWeapon.CreateWeapon("WeaponInfo_05");
        carrier.weapon.weaponInfo.currentCart = carrier.weapon.weaponInfo.cart;
        carrier.shieldGo = Scenes.Go("shield", go, typeof(Animation));
        carrier.rotater = Scenes.Add<Rotater>("barrel", go);
        foreach (string name in new[] { "war_01_crouch_01", "war_01_shield_01" }) Scenes.Go(name, scene.ui, typeof(UISprite), typeof(BoxCollider), typeof(FuncProgress));
        foreach (string name in new[] { "item_bg_01", "item_bg_02", "item_bg_03", "itemnub01", "itemnub02", "itemnub03", "itemnub01extra", "itemnub02extra", "itemnub03extra", "change_01", "bg01", "bg02" })
            Scenes.Go("war_01_" + name, scene.ui, typeof(UISprite));
        go.SetActive(true);
        // The vehicle has no cover to reach; a few frames suffice.
        return Play(scene, 10);
    }

    /// <summary>The player's aim rig (camera point and arm under the spine, as AimAction turns them) and the covers' camera limits.</summary>
    static void Rig(BattleScene scene)
    {
        Scenes.Go("war_01_crouch_01", scene.ui, typeof(UISprite));
        // The RPG needs a missile and a one-round cart to fire.
        scene.player.rpg.GetComponent<Rpg>().missile = Scenes.Go("missile", scene.player.rpg.gameObject);
        scene.player.rpg.weaponInfo = new Jalrinor.Excel.WeaponInfo { cart = 1, currentCart = 1, accList = new[] { 100 } };
        Transform spine = scene.player.leftInfo.handTrans.parent;
        scene.player.leftInfo.cameraTrans = scene.player.rightInfo.cameraTrans = Scenes.Go("cameraTrans", spine.gameObject).transform;
        // The camera point sits behind and above the spine.
        spine.Find("cameraTrans").localPosition = new Vector3(0.4f, 1.6f, -1.2f);
        var aim = (AimAction)scene.cameraAction.FindCameraAction(typeof(AimAction));
        aim.ikParentTrans = spine;
        aim.ikRefrenceTrans = scene.player.transform;
        aim.dlaParentTrans = Scenes.Go("Bip001 R UpperArm", spine.gameObject).transform;
        aim.dlaParentTrans.localPosition = new Vector3(0.2f, 1.4f, 0);
        // The hand moves under the upper arm, so turning the arm while aiming moves the hand and
        // its weapon.
        scene.player.leftInfo.handTrans.parent = aim.dlaParentTrans;
        scene.player.leftInfo.handTrans.localPosition = new Vector3(0, 0, 0.4f);
        foreach (AbsBlindage cover in scene.playerCovers.GetComponentsInChildren<AbsBlindage>())
        {
            var limits = cover.blindageInfo;
            // Every cover allows ±20° of pitch and ±40° of yaw in each camera mode.
            limits.idleEulerXRange = limits.aimEulerXRange = limits.sniperEulerXRange = new Vector2(-20, 20);
            limits.idleEulerYRange = limits.aimEulerYRange = limits.sniperEulerYRange = new Vector2(-40, 40);
        }
    }

    /// <summary>The HUD's input and menus joined as the level's UI holds them, then the tap and frames.</summary>
    static BattleScene Play(BattleScene scene, int frames)
    {
        scene.ui.AddComponent<PlayingUIHandler>();
        foreach (string name in new[] { "war_01_change_01", "war_01_reload_01", "war_01_item_bg_01", "war_01_item_bg_02", "war_01_item_bg_03" })
            if (GameObjectPool.Instance.Find(name) == null) Scenes.Go(name, scene.ui, typeof(UISprite));
        Scenes.Go("crosshair_hitted", scene.ui, typeof(UISprite), typeof(TweenStretchRelative), typeof(TweenAlpha));
        Scenes.Go("drag", scene.ui, typeof(PlayerDrag));
        Scenes.Go("blood", scene.ui, typeof(UISprite), typeof(TweenAlpha));
        for (int i = 1; i <= 4; i++) Scenes.Go("bloodarrow_0" + i, scene.ui, typeof(UISprite), typeof(TweenAlpha));
        GameObjectPool.Instance.Find("PlayerCamera").AddComponent<BlurEffectWrapper>();
        scene.ui.AddComponent<ShooterUIManager>();
        scene.ui.AddComponent<UIStateChanger>().stateName = "STATE_PLAYING";
        var pause = Scenes.Panel("pause_01panel", scene.ui, typeof(UIPanel));
        for (int i = 1; i <= 3; i++)
        {
            Scenes.Go("pause_01_btn0" + i, pause, typeof(UISprite));
            Scenes.Go("pause_01_txt0" + i, pause, typeof(UILabel));
            Scenes.Go("pause_01_star0" + i, pause, typeof(UISprite));
        }
        foreach (string result in new[] { "lose_01panel", "win_01panel" }) Scenes.Panel(result, scene.ui, typeof(TweenAlpha));
        Scenes.Go("war_01_pause_01", scene.ui, typeof(UISprite));
        var damage = GameObjectPool.Instance.Find("damage");
        damage.AddComponent<TweenStretchRelative>();
        damage.AddComponent<TweenAlpha>();
        // Every widget, inactive ones too, gets a UIEvent after all widgets exist: the pause
        // button shows the pause panel, every other widget hides it, which is how the resume
        // button works.
        foreach (Transform t in scene.ui.GetComponentsInChildren<Transform>(true))
            if (t.GetComponent<UIWidget>() != null)
            {
                var e = t.gameObject.AddComponent<UIEvent>();
                e.uiAction = t.name == "war_01_pause_01" ? UIAction.ShowPanel : UIAction.HidePanel;
                e.actionValue = "pause_01panel";
            }
        // The shake the tests expect starts from this 0.5 s.
        ShooterGameTricker.Instance.shakeTime = 0.5f;
        // One frame before the tap so the HUD and level components start.
        PlayerLoop.RunFrame(1f / 30);
        BattleScene.Start();
        for (int i = 0; i < frames; i++) PlayerLoop.RunFrame(1f / 30);
        return scene;
    }

    /// <summary>Pins an enemy (its AI stopped) at the point where the camera centre's ray meets it at the given height:
    /// colliders tagged Head, Body and Legs as the skinned mesh hits read them.</summary>
    public static AbsCombatantController Target(AbsCombatantController enemy, float distance, float rayHeight)
    {
        // Controller, tree and agent are stopped so the enemy stays where it is put.
        enemy.enabled = false;
        enemy.behaviorTree.StopBt();
        enemy.navMeshAgent.enabled = false;
        Transform head = enemy.transform.Find(BattleScene.Head), spine = head.parent.parent;
        // If the bones sit at the enemy's origin, head spans 1.4–1.8, body 0.7–1.4 and legs 0–0.7;
        // ray heights 1.6, 1.0 and 0.35 hit each.
        Part(head, "Head", 1.6f, 0.4f);
        Part(spine, "Body", 1.05f, 0.7f);
        Part(spine.parent.parent, "Legs", 0.35f, 0.7f);
        enemy.gameObject.AddComponent<SphereCollider>().radius = 0.1f;
        var cam = GameObjectPool.Instance.FindComponent<Camera>("PlayerCamera").transform;
        Vector3 p = cam.position + cam.forward * distance;
        // Puts the enemy so the point on the ray lies rayHeight above its feet.
        enemy.transform.position = new Vector3(p.x, p.y - rayHeight, p.z);
        return enemy;
    }

    /// <summary>The height above the enemy's feet where the camera centre's ray meets it.</summary>
    public static float RayHeight(AbsCombatantController enemy)
    {
        var cam = GameObjectPool.Instance.FindComponent<Camera>("PlayerCamera").transform;
        // The point on the ray at the enemy's distance; its height over the feet is what Target
        // set.
        Vector3 p = cam.position + cam.forward * Vector3.Distance(cam.position, enemy.transform.position);
        return p.y - enemy.transform.position.y;
    }

    static void Part(Transform bone, string tag, float height, float size)
    {
        bone.gameObject.tag = tag;
        var box = bone.gameObject.AddComponent<BoxCollider>();
        box.center = new Vector3(0, height, 0);
        box.size = new Vector3(0.5f, size, 0.5f);
    }

    /// <summary>A shot of source's that hits target's body.</summary>
    public static void Shoot(AbsItem source, AbsItem target)
    {
        GameManager.Instance.Attack(target.gameObject, source.gameObject, new AbsShooterHit { gameObject = target.gameObject, point = target.transform.position });
    }

    public static void Press(string button, bool pressed)
    {
        UICamera.Press(GameObjectPool.Instance.Find(button), pressed);
    }
}
