using System.Linq;
using Jalrinor.Cs;
using UnityEngine;

/// <summary>What the enemies' side of a level scene holds beyond BattleScene: the HUD widgets the
/// enemies' tasks find, hit boxes (the enemies' on the layer their own shots pass), vehicle prefabs,
/// and a helper to kill combatants as a shooter would.</summary>
public static class EnemyScenes
{
    /// <summary>
    /// Builds the level through BattleScene.Build and then adds what the enemies' side needs. The
    /// collider step below changes loaded prefabs, so every instance made later carries the change.
    /// </summary>
    public static BattleScene Build(string missionId, bool withPlayer = true, System.Action setup = null)
    {
        var scene = BattleScene.Build(missionId, withPlayer, true, setup);
        Hud(scene.ui);
        // Only a built player gets a hit box. It is a 1×2×1 box.
        if (withPlayer) scene.player.gameObject.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        foreach (var c in ShooterData.Instance.SelectAll<Jalrinor.Excel.CharacterInfo>())
        {
            var t = (GameObject)Resources.Load(c.path);
            // The null check stops a second Build from stacking another collider on the same
            // prefab. For "oil" paths the box goes on the first child instead of the root. The
            // layer name is spelled "Enermy", as the layer is named.
            if (t.GetComponent<Collider>() == null) (c.path.Contains("oil") ? t.transform.GetChild(0).gameObject : t).AddComponent<BoxCollider>().gameObject.layer = LayerMask.NameToLayer("Enermy");
        }
        return scene;
    }

    /// <summary>The HUD parts the enemies' side finds: hit crosshair, blood and its arrows, warnings, damage label tweens; the camera's blur; the tags' scan and countdown bars hidden.</summary>
    static void Hud(GameObject ui)
    {
        foreach (string name in new[] { "crosshair_hitted", "blood", "bloodarrow_01", "bloodarrow_02", "bloodarrow_03", "bloodarrow_04" })
            Scenes.Go(name, ui, typeof(UISprite), typeof(TweenStretchRelative), typeof(TweenAlpha));
        // The warnings start hidden. The mission-script test treats their enabling as the sign
        // that the player was warned.
        foreach (string name in new[] { "war_01_warning101", "war_01_warning102" }) Scenes.Go(name, ui, typeof(UISprite), typeof(TweenColor)).GetComponent<UISprite>().enabled = false;
        GameObjectPool.Instance.Find("PlayerCamera").AddComponent<BlurEffectWrapper>();
        foreach (string panel in new[] { "enemy_info_01panel", "enemy_info_02panel" })
            foreach (UIWidget hidden in GameObjectPool.Instance.Find(panel).GetComponentsInChildren<UIWidget>())
                if (hidden.name.StartsWith("scanning") || hidden.name.StartsWith("load")) hidden.enabled = false;
        // Every TweenProgress under the HUD starts disabled.
        foreach (TweenProgress scan in ui.GetComponentsInChildren<TweenProgress>()) scan.enabled = false;
        Scenes.Go("warningpanel", ui, typeof(UIPanel), typeof(TweenAlpha));
        GameObject damage = GameObjectPool.Instance.Find("damage");
        // The TweenAlpha check keeps repeated builds from adding a second pair of tweens to the
        // pooled "damage" object.
        if (damage.GetComponent<TweenAlpha>() == null) { damage.AddComponent<TweenStretchRelative>(); damage.AddComponent<TweenAlpha>(); }
    }

    /// <summary>Runs frames until done holds, at most max of them; tells whether it holds.</summary>
    public static bool Until(System.Func<bool> done, int max)
    {
        // Each frame is 1/30 s, so max 30 is one second. If done already holds, no frame runs.
        // done is asked once more at the end, so a condition met on the last frame still counts.
        for (int i = 0; i < max && !done(); i++) PlayerLoop.RunFrame(1f / 30f);
        return done();
    }

    /// <summary>source shoots target until it dies.</summary>
    public static void Kill(AbsItem target, AbsItem source)
    {
        // Capped at 100 hits so a target that cannot die ends the loop. Callers that need the
        // death check it themselves.
        for (int i = 0; i < 100 && target.Get<int>("CURRENT_HP") > 0; i++)
            SingletonScript<GameManager>.Instance.Attack(target.gameObject, source.gameObject, new AbsShooterHit { gameObject = target.gameObject, point = target.transform.position });
    }

    /// <summary>An enemy vehicle's prefab (drone if c.type is "Uav"): turret with its gun, hull mesh, tag anchor, rotor animation.</summary>
    public static void Vehicle(GameObject t, Jalrinor.Excel.CharacterInfo c)
    {
        Scenes.Go("UITag", t);
        t.AddComponent<Animation>();
        t.AddComponent<CombatantAnimation>();
        t.AddComponent<NavMeshAgent>();
        t.AddComponent<MeshRenderer>();
        // The drone's controller is cast to AICarrierController, so AIUavController has to derive
        // from it.
        var car = (AICarrierController)t.AddComponent(c.type == "Uav" ? typeof(AIUavController) : typeof(AICarrierController));
        t.AddComponent<AISoldierBehaviorTree>();
        car.weaponTrans = Scenes.Go("turret", t).transform;
        car.weapon = Scenes.Go("gun", car.weaponTrans.gameObject).AddComponent<AbsGun>();
        car.weapon.firePosition = Scenes.Go("fire", car.weapon.gameObject);
        car.weapon.weaponInfo = ShooterData.Instance.GetWeaponInfo(c.weapon1);
        car.weapons.Add(car.weapon);
        car.characterInfo = c.DeepClone();
        // Only drones get a body and a rotor animation.
        if (car is AIUavController) ((AIUavController)car).uavAnimation = Scenes.Go("rotor", Scenes.Go("body", t, typeof(MeshRenderer))).AddComponent<Animation>();
    }

    /// <summary>A teammate placed in the level (its prefab's gun and character) with its group's cover at position.</summary>
    public static TeammateSoldierController Teammate(BattleScene scene, Vector3 position)
    {
        var group = Scenes.Add<TeammateBlindageGroup>("TeammateBlindageGroup", scene.root);
        group.defaultBlindage = BattleScene.Cover("teammate_cover", group.gameObject, position, 0);
        var go = Scenes.Go("Teammate", scene.root);
        // Components added to an inactive object start only at SetActive(true). By then the gun,
        // fire point and weapon info are in place.
        go.SetActive(false);
        var mate = (TeammateSoldierController)BattleScene.Soldier(go, typeof(TeammateSoldierController), typeof(TeammateBehaviorTree), typeof(LookAt), typeof(DummyLookAt));
        Transform hand = mate.rightInfo.handTrans;
        var dummy = mate.GetComponent<DummyLookAt>();
        dummy.parentTrans = hand.parent;
        dummy.childTrans = hand;
        // Both look-at components start off.
        dummy.enabled = mate.GetComponent<LookAt>().enabled = false;
        mate.weapon = Scenes.Go("gun", hand.gameObject).AddComponent<AbsGun>();
        mate.weapon.firePosition = Scenes.Go("fire", mate.weapon.gameObject);
        mate.weapon.SetWeaponInfo(ShooterData.Instance.GetWeaponInfo("WeaponInfo_01"));
        // A full 30 rounds. The teammate test takes any drop below 30 as proof it fired.
        mate.weapon.weaponInfo.currentCart = 30;
        mate.characterInfo.rage = 1;
        go.SetActive(true);
        return mate;
    }
}
