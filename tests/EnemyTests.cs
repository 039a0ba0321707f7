/*
 * These tests drive whole battles the way a player would. EnemyScenes.Build makes a mission's
 * level, a couple of frames pass, and BattleScene.Start begins the fight. The test then moves the
 * game forward with EnemyScenes.Kill, posted events, and frame loops (Frames, or EnemyScenes.Until
 * with its 1/30 s steps and frame cap). At the end it checks the shared GameContext key-values,
 * the GameManager event, the ShooterUIManager state name and the enemy camp's combatant list.
 * Audio is checked by searching the inherited log for "[Audio] play" lines. The camp-lock, spawn,
 * effect and animation tests skip the battle and build their objects by hand with Scenes.Go.
 */
using System.Collections.Generic;
using System.Linq;
using Jalrinor.Cs;
using Jalrinor.Shooter.Messages;
using UnityEngine;
using Xunit;

public class EnemyTests : Scene
{
    /// <summary>
    /// Both accessors fetch the singleton again on each read, so a test always sees the instance
    /// that exists at that moment, not one cached from an earlier scene.
    /// </summary>
    static GameContext Context { get { return Singleton<GameContext>.Instance; } }
    static GameCommander Commander { get { return SingletonScript<GameCommander>.Instance; } }

    [Fact]
    public void KillsPayTheBattleAndCountPerGroupTheNextGroupSpawnsAndTheLastKillWins()
    {
        // withPlayer defaults to true, so the player gets the box collider that lets scene.player
        // act as the shooter passed to Kill.
        var scene = EnemyScenes.Build("MissionInfo_01");
        Frames(2);
        BattleScene.Start();
        Frames(10);
        // The first group starts with two enemies.
        Assert.Equal(2, Context.GetKv<int>("og_enemy_count"));
        // ToArray takes a copy first, because the kills change combatants and the loop must not
        // run over the live list.
        foreach (var enemy in scene.aiCamp.combatants.ToArray()) EnemyScenes.Kill(enemy, scene.player);
        // Two kills give 20 experience and 40 money, which is 10 and 20 per kill if every kill
        // pays the same. The same two kills are counted in the total, the group_1 counter and the
        // per-character counter.
        Assert.Equal(new[] { 20, 40, 2, 2, 2 }, new[] { Context.player_exp_tmp, Context.player_money_tmp, Context.GetKv<int>("og_enemy_killed"), Context.GetKv<int>("group_1_killed"), Context.GetKv<int>("Character_01_killed") });
        // The camp counts as cleared here, before the next group has spawned.
        Assert.True(Commander.IsClearOtherCamp(Camp.Camp0));
        Frames(5);
        // Five frames later the game is still running, so clearing a group that is not the last
        // does not end the battle.
        Assert.Equal(GameEvent.GameEventType.GameStart, SingletonScript<GameManager>.Instance.currentEvent);
        // The next group has spawned as exactly one enemy.
        var last = scene.aiCamp.combatants.Single();
        Assert.Equal("AI_0104", last.name);
        Assert.Same(last, Commander.RandomEnemy(Camp.Camp0));
        // Only the third argument changes between these two calls: 10 gives false and 400 gives
        // true.
        Assert.False(Commander.IsLastShoot(scene.player, last, 10));
        Assert.True(Commander.IsLastShoot(scene.player, last, 400));
        EnemyScenes.Kill(last, scene.player);
        Frames(15);
        Assert.Equal(GameEvent.GameEventType.GameOver, SingletonScript<GameManager>.Instance.currentEvent);
        Assert.Equal("STATE_WIN", SingletonScript<ShooterUIManager>.Instance.currentStateName);
        // Three kills in all: two from the first group and one from the second.
        Assert.Equal(3, Context.GetKv<int>("og_enemy_killed"));
    }

    [Fact]
    public void ADeadSoldierDropsAnItemAndFiveSecondsLaterGoesBackToItsPool()
    {
        var scene = EnemyScenes.Build("MissionInfo_01");
        Frames(2);
        BattleScene.Start();
        Frames(10);
        // The drop chance is set before the kill, so the dying soldier drops its item.
        Context.tmp_game_drop = 10;
        var dead = scene.aiCamp.combatants[0];
        EnemyScenes.Kill(dead, scene.player);
        Frames(1);
        Assert.True(GameObjectPool.Instance.FindComponent<UISprite>("drop_item").enabled);
        // After this wait the body must be deactivated and its weapons list emptied.
        Frames(155);
        Assert.False(dead.gameObject.activeSelf);
        Assert.Empty(dead.weapons);
        // Retain on the pool keyed by the soldier's prefab path hands back the same GameObject,
        // which shows the dead soldier was recycled and not destroyed.
        Assert.Same(dead.gameObject, scene.aiCamp.gorDict[dead.characterInfo.path].Retain().go);
    }

    [Fact]
    public void ThePvpEnemyFightsWithTheRivalsNameWeaponsAndLevelAndItsDeathIsAPvpWin()
    {
        var scene = EnemyScenes.Build("MissionInfo_Pvp");
        // enemyInfo is set after Build but before the frames and Start, so the rival is created
        // from this builder's name, level and two weapons.
        SingletonScript<GameManager>.Instance.playingSceneParam.enemyInfo = com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.CreateBuilder()
            .SetName("Rival").SetLevel(3).SetWeapon1("WeaponInfo_03").SetWeapon1Levels("1,1,0,0").SetWeapon2("WeaponInfo_04").SetWeapon2Levels("0,0,0,2").BuildPartial();
        Frames(2);
        BattleScene.Start();
        Frames(10);
        var rival = scene.aiCamp.combatants.Single();
        // The name and level come straight from the builder. The HP, power and attack values are
        // what this setup yields.
        Assert.Equal(new object[] { "Rival", 1200, 3, 418, 27 }, new object[] { rival.characterInfo.name, rival.characterInfo.currentHp, rival.characterInfo.level, rival.characterInfo.power, rival.characterInfo.atk });
        // The rival's weapons keep the builder's order: weapon1, then weapon2.
        Assert.Equal(new[] { "WeaponInfo_03", "WeaponInfo_04" }, rival.weapons.Select(w => w.weaponInfo.ID));
        EnemyScenes.Kill(rival, scene.player);
        Frames(5);
        Assert.Equal("STATE_PVP_WIN", SingletonScript<ShooterUIManager>.Instance.currentStateName);
    }

    [Fact]
    public void WhileOneLocksAnActionOnlyItMayDoItThenTheCampWaitsOutTheCooldown()
    {
        // No player is made. Only the camp's lock, permission and cooldown logic is under test.
        var camp = BattleScene.Build("MissionInfo_01", false, false).playerCamp;
        camp.Lock(MessageType.Aim, "a");
        // While "a" holds the Aim lock, only "a" may aim.
        Assert.Equal(new[] { true, false }, new[] { camp.CanDo(MessageType.Aim, "a"), camp.CanDo(MessageType.Aim, "b") });
        camp.Unlock(MessageType.Aim, "a");
        camp.Do(MessageType.Aim);
        // Once the camp has done Aim, even the former lock holder must wait out the cooldown.
        Assert.False(camp.CanDo(MessageType.Aim, "a"));
        Frames(31);
        // After 31 frames the cooldown is over for any requester, including one that never held
        // the lock.
        Assert.True(camp.CanDo(MessageType.Aim, "b"));
    }

    [Fact]
    public void TheHostageRunsToItsPointAndIsNoEnemyTheBattleIsWonWithItAlive()
    {
        var scene = EnemyScenes.Build("MissionInfo_02");
        Frames(2);
        BattleScene.Start();
        Frames(10);
        var hostage = scene.aiCamp.combatants.Single(c => c is AIHostageController);
        // Until allows up to 150 steps of 1/30 s, about five seconds, for the hostage to start its
        // run animation.
        Assert.True(EnemyScenes.Until(() => hostage.combatantAnimation.currentAnim == "H1run_01", 150));
        Assert.Equal(scene.terrain.FindMissionPoint("B05").transform.position, hostage.transform.position);
        // The hostage is not counted as an available enemy, so only the two soldiers count.
        Assert.Equal(2, scene.aiCamp.GetAvailableCount());
        foreach (var enemy in scene.aiCamp.combatants.Where(c => c != hostage).ToArray()) EnemyScenes.Kill(enemy, scene.player);
        Frames(5);
        // After the first kills, GetAvailableOne returns the enemy that spawned next, never the
        // hostage.
        EnemyScenes.Kill(scene.aiCamp.GetAvailableOne(), scene.player);
        Frames(15);
        Assert.Equal("STATE_WIN", SingletonScript<ShooterUIManager>.Instance.currentStateName);
        // Three enemies were killed. The hostage is not among them.
        Assert.Equal(3, Context.GetKv<int>("og_enemy_killed"));
        // The battle is won while the hostage is still alive in the camp.
        Assert.Contains(hostage, scene.aiCamp.combatants);
    }

    [Fact]
    public void SoldiersTakeCoverAimAtThePlayerReloadAndFireBurstsEachFromItsOwnMagazineAndStopWhilePaused()
    {
        var scene = EnemyScenes.Build("MissionInfo_01");
        Frames(2);
        BattleScene.Start();
        var states = new HashSet<CombatantStateType>();
        var all = new[] { CombatantStateType.Goto, CombatantStateType.Crouch, CombatantStateType.Aim, CombatantStateType.Reload, CombatantStateType.Attack };
        // States are collected across all combatants and all frames, so each state only has to
        // appear once, on any soldier. The loop also waits for the player to be hit, within 1800
        // steps, about 60 seconds.
        Assert.True(EnemyScenes.Until(() =>
        {
            foreach (var e in scene.aiCamp.combatants) states.Add(e.CurrentEnum);
            return states.IsSupersetOf(all) && scene.player.characterInfo.currentHp < 1000;
        }, 1800));
        var a = scene.aiCamp.combatants[0];
        // Only the first weapon is shown. The second weapon's object stays inactive.
        Assert.False(a.weapons[1].gameObject.activeSelf);
        // The player's magazine is still full, so enemy fire does not draw on the player's
        // ammunition.
        Assert.Equal(30, scene.player.weapon.weaponInfo.currentCart);
        // Each soldier has its own weaponInfo instance, so one soldier's reloads and shots do not
        // change another's magazine.
        Assert.NotSame(a.weapon.weaponInfo, scene.aiCamp.combatants[1].weapon.weaponInfo);
        GameManager.Post(GameEvent.GameEventType.GamePause);
        // Player HP, the soldier's ammo and its state are recorded after the pause. After 300 more
        // frames all three must be unchanged.
        var before = new[] { scene.player.characterInfo.currentHp, a.weapon.weaponInfo.currentCart, (int)a.CurrentEnum };
        Frames(300);
        Assert.Equal(before, new[] { scene.player.characterInfo.currentHp, a.weapon.weaponInfo.currentCart, (int)a.CurrentEnum });
        // Destroying the cover also clears the soldier's reference to it.
        a.blindage.Destroy(default(BlindageType));
        Assert.Null(a.blindage);
    }

    [Fact]
    public void TheMissionScriptMakesSoldiersPatrolIdleDisappearAndUseSkillsWithThePlayerWarned()
    {
        var scene = EnemyScenes.Build("MissionInfo_03");
        // The HP is raised so the player survives the 1800-step loop below.
        scene.player.characterInfo.currentHp = 99999;
        Frames(2);
        BattleScene.Start();
        Frames(10);
        scene.player.behaviorTree.StopBt(); // stays in the open, not crouched behind its cover: the enemies see it
        // The array is taken now, so ai[1] and ai[3] keep their indexes after ai[1] leaves the
        // camp.
        var ai = scene.aiCamp.combatants.ToArray();
        Assert.Equal(new[] { CombatantStateType.Patrol, CombatantStateType.Idle1 }, new[] { ai[0].CurrentEnum, ai[1].CurrentEnum });
        Frames(180);
        // The disappear action removes the soldier from its camp, deactivates it and records
        // "Disappear" as the last event trigger.
        Assert.DoesNotContain(ai[1], scene.aiCamp.combatants);
        Assert.False(ai[1].gameObject.activeSelf);
        Assert.Equal("Disappear", Context.GetKv<string>("tmp_event_trigger"));
        // The HP is lowered to 100 so that a heal from a skill shows up as HP above 100.
        ai[3].characterInfo.currentHp = 100;
        Commander.Handle<bool>(Camp.Camp0, scene.player, MessageType.Warning);
        var warnings = new HashSet<string>();
        Assert.True(EnemyScenes.Until(() =>
        {
            foreach (string w in new[] { "war_01_warning101", "war_01_warning102" }) if (GameObjectPool.Instance.FindComponent<UIWidget>(w).enabled) warnings.Add(w);
            // Each warning sprite only has to be seen enabled once, not both at the same time. The
            // player must also have lost HP.
            return warnings.Count == 2 && ai[3].characterInfo.currentHp > 100 && scene.player.characterInfo.currentHp < 99000;
        }, 1800));
        // At the end the patrolling soldier is standing on mission point B03.
        Assert.Equal(scene.terrain.FindMissionPoint("B03").transform.position, ai[0].transform.position);
    }

    [Fact]
    public void TheBossIsAnnouncedForFiveSecondsAndReactsToThePlayerByItsLevelsWeights()
    {
        var scene = EnemyScenes.Build("MissionInfo_07");
        Frames(2);
        BattleScene.Start();
        Frames(10);
        var boss = (BossSoldierController)scene.aiCamp.combatants.Single();
        // This is the panel that EnemyScenes.Hud builds. It must show at first and be hidden after
        // 150 frames.
        var warning = GameObjectPool.Instance.FindComponent<UIPanel>("warningpanel");
        Assert.True(warning.enabled);
        Frames(150);
        Assert.False(warning.enabled);
        // The boss reacts to Context.playerState: while the player moves, it reloads.
        Context.playerState = CombatantStateType.Goto;
        Assert.True(EnemyScenes.Until(() => boss.CurrentEnum == CombatantStateType.Reload, 180));
        Context.playerState = CombatantStateType.Crouch;
        var states = new HashSet<CombatantStateType>();
        // While the player crouches, the boss reaches UseSkill and never enters Goto at any step
        // of the loop.
        Assert.True(EnemyScenes.Until(() => { states.Add(boss.CurrentEnum); return states.Contains(CombatantStateType.UseSkill); }, 1800));
        Assert.DoesNotContain(CombatantStateType.Goto, states);
        boss.characterInfo.rage = 0; // its own aim never fires: only the aim the player's state queues
        Context.playerState = CombatantStateType.Aim;
        Assert.True(EnemyScenes.Until(() => boss.CurrentEnum == CombatantStateType.Aim, 1800));
    }

    [Fact]
    public void VehiclesDriveWithEngineSoundFireTurretBurstsAndRocketsAndDieIntoWrecks()
    {
        var scene = EnemyScenes.Build("MissionInfo_05");
        scene.player.characterInfo.currentHp = 99999;
        Frames(2);
        BattleScene.Start();
        Frames(1);
        scene.player.behaviorTree.StopBt(); // stays in the open, not crouched behind its cover: the enemies see it
        Frames(59);
        // Only AI_0501 and AI_0503 are in the camp at this point.
        Assert.Equal(new[] { "AI_0501", "AI_0503" }, scene.aiCamp.combatants.Select(c => c.name));
        var drone = (AIUavController)scene.aiCamp.combatants.Single(c => c is AIUavController);
        AICarrierController carrier = null;
        // The carrier is found by exact type because the drone's controller is also an
        // AICarrierController. The loop waits until the carrier exists, has fired part of its
        // 300-round magazine and an explosion sound has played.
        Assert.True(EnemyScenes.Until(() => (carrier = (AICarrierController)scene.aiCamp.combatants.Find(c => c.GetType() == typeof(AICarrierController))) != null
            && carrier.weapon.weaponInfo.currentCart < 300 && log.Exists(l => l.StartsWith("[Audio] play fx_explode2")), 1800));
        Assert.Equal(scene.terrain.FindMissionPoint("C02").transform.position, carrier.transform.position);
        // The turret points within one degree of the carrier's aim position.
        Assert.InRange(Vector3.Angle(carrier.weaponTrans.forward, carrier.GetAimPosition() - carrier.weaponTrans.position), 0, 1);
        Assert.Equal(scene.terrain.FindMissionPoint("D02").transform.position, drone.transform.position);
        // The drone has fired, but it has not emptied its magazine.
        Assert.InRange(drone.weapon.weaponInfo.currentCart, 1, 299);
        foreach (string sound in new[] { "fx_vehicle", "fx_uav", "fx_rpg" }) Assert.Contains(log, l => l.StartsWith("[Audio] play " + sound));
        EnemyScenes.Kill(carrier, scene.player);
        EnemyScenes.Kill(drone, scene.player);
        Frames(5);
        // Dying hides the hull meshes and adds a wreck model under the carrier.
        Assert.False(carrier.GetComponent<MeshRenderer>().enabled || drone.GetComponentInChildren<MeshRenderer>().enabled);
        Assert.NotNull(carrier.transform.Find("carrier_destroyed(Clone)"));
        Frames(150);
        Assert.False(carrier.gameObject.activeSelf || drone.gameObject.activeSelf);
        // Asking the camp for a new combatant with the same info returns the pooled carrier, with
        // its mesh shown again.
        Assert.Same(carrier, scene.aiCamp.NewCombatant(carrier.Info));
        Assert.True(carrier.GetComponent<MeshRenderer>().enabled);
    }

    [Theory]
    [InlineData("MissionInfo_04", "Target", "STATE_WIN")]
    [InlineData("MissionInfo_02", "Hostage", "STATE_LOSE")]
    public void TheDeathOfTheEnemyTheMissionsTriggerNamesWinsOrLosesTheBattle(string mission, string tag, string state)
    {
        var scene = EnemyScenes.Build(mission);
        Frames(2);
        BattleScene.Start();
        Frames(10);
        // The cast to IAIInfo reads each combatant's data row, so the enemy is chosen by its tag
        // and not by its index.
        EnemyScenes.Kill(scene.aiCamp.combatants.Single(c => ((IAIInfo)c).Info.tag == tag), scene.player);
        Frames(2);
        Assert.Equal(GameEvent.GameEventType.GameOver, SingletonScript<GameManager>.Instance.currentEvent);
        Assert.Equal(state, SingletonScript<ShooterUIManager>.Instance.currentStateName);
    }

    [Theory]
    [InlineData("Disappear")]
    [InlineData("Disappear_failed")]
    public void ADroneTheMissionScriptMakesDisappearLeavesItsCamp(string action)
    {
        // The setup action rewrites the AI_0503 row so its script ends with the action under test.
        // Both variants must make the drone leave its camp.
        var scene = EnemyScenes.Build("MissionInfo_05", true, () => ShooterData.Instance.SelectAll<Jalrinor.Excel.AIInfo>().Find(a => a.ID == "AI_0503").ai = "1:D02,2:" + action);
        Frames(2);
        BattleScene.Start();
        Frames(10);
        var drone = scene.aiCamp.combatants.Single(c => c is AIUavController);
        // Waits up to 150 steps of 1/30 s for the drone to be deactivated.
        Assert.True(EnemyScenes.Until(() => !drone.gameObject.activeSelf, 150));
        Assert.DoesNotContain(drone, scene.aiCamp.combatants);
    }

    [Fact]
    public void TheOilDrumExplodesOnItsThirdHitKillingTheEnemiesAroundIt()
    {
        var scene = EnemyScenes.Build("MissionInfo_01");
        Frames(2);
        BattleScene.Start();
        Frames(200);
        var drum = Object.FindObjectOfType<OilDrumController>();
        Assert.Equal(scene.terrain.FindMissionPoint("A03").transform.position, drum.transform.position);
        for (int i = 0; i < 3; i++)
        {
            // The check runs before each hit, so the first two hits must leave both enemies alive.
            // Only the third hit explodes the drum.
            Assert.Equal(2, scene.aiCamp.combatants.Count);
            SingletonScript<GameManager>.Instance.Attack(drum.gameObject, scene.player.gameObject, new AbsShooterHit { gameObject = drum.gameObject, point = drum.transform.position });
        }
        Frames(2);
        Assert.Equal("AI_0101", scene.aiCamp.combatants.Single().name);
        // The survivor is left with 300 HP. The blast counts one drum kill, and that death also
        // counts as an enemy kill.
        Assert.Equal(new[] { 300, 1, 1 }, new[] { scene.aiCamp.combatants[0].characterInfo.currentHp, Context.og_oildrum_killed, Context.GetKv<int>("og_enemy_killed") });
        Assert.False(drum.gameObject.activeInHierarchy);
    }

    [Fact]
    public void TheTeammateTakesItsCoverJoinsThePlayersCampAndShootsAtEnemies()
    {
        var scene = EnemyScenes.Build("MissionInfo_01");
        // Teammate puts its group's cover at this position, so the mate must walk there and stay.
        var mate = EnemyScenes.Teammate(scene, new Vector3(-8, 0, 0));
        Frames(2);
        BattleScene.Start();
        Assert.Contains(mate, scene.playerCamp.combatants);
        // Teammate loads 30 rounds, so firing is seen as currentCart below 30.
        Assert.True(EnemyScenes.Until(() => mate.weapon.weaponInfo.currentCart < 30, 900));
        Assert.Equal(new Vector3(-8, 0, 0), mate.transform.position);
        Assert.Contains(mate.Target, scene.aiCamp.combatants);
        var target = (AbsCombatantController)mate.Target;
        // The mate's target loses HP, down below 300.
        Assert.True(EnemyScenes.Until(() => target.characterInfo.currentHp < 300, 300));
        Transform fire = mate.weapon.firePosition.transform;
        // The fire point faces the aim position within two degrees.
        Assert.InRange(Vector3.Angle(fire.forward, mate.GetAimPosition() - fire.position), 0, 2);
        Assert.True(mate.teammateTag.Enabled);
        // The teammate's tag is shown with a full HP bar.
        Assert.Equal(1f, mate.teammateTag.enemyHp.fillAmount);
    }

    [Fact]
    public void TagsScanTheTargetInTheScopeThenShowItsNameAndHpAndTheTntCountsDownToItsExplosion()
    {
        var scene = EnemyScenes.Build("MissionInfo_04");
        scene.player.characterInfo.currentHp = 99999;
        Frames(2);
        BattleScene.Start();
        Frames(150);
        var target = (AISoldierController)scene.aiCamp.combatants[0];
        var tag = (EnemyTag)target.infoTag;
        var tnt = (EnemyTag)((AISoldierController)scene.aiCamp.combatants[1]).infoTag;
        // The target's tag shows its target sprite. The names come from the data, but the target's
        // name stays hidden until it has been scanned.
        Assert.Equal(new[] { "target_01", "Rifleman", "Sapper" }, new[] { tag.target.spriteName, tag.enemyName.text, tnt.enemyName.text });
        Assert.True(tnt.Enabled && tnt.loadProgress.enabled);
        // The TNT countdown text reads between 12 and 14 seconds at this point.
        Assert.InRange(float.Parse(tnt.loadTime.text), 12f, 14f);
        Assert.False(tag.enemyName.enabled);
        // The sniper view is switched on so the Aimed messages below count as aiming through the
        // scope.
        scene.cameraAction.SetCurrentAction(typeof(SniperAction), Vector3.zero);
        // HP is set to 150 so the later HP bar reading of 0.5 means a maximum of 300.
        target.characterInfo.currentHp = 150;
        // Each call posts Aimed once per frame for 30 frames.
        System.Action aim = () => { for (int i = 0; i < 30; i++) { SingletonScript<GameManager>.Instance.Handle<bool>(scene.player, target, MessageType.Aimed); Frames(1); } };
        aim();
        Assert.True(tag.isScannable && tag.scanning.enabled);
        // After the first 30 frames the scan is about half done.
        Assert.InRange(tag.scanning.fillAmount, 0.4f, 0.6f);
        aim();
        Frames(5);
        // After the second 30 frames the scan has finished: the scan bar is gone and the name and
        // HP are shown.
        Assert.False(tag.isScannable || tag.scanning.enabled);
        Assert.True(tag.enemyName.enabled);
        Assert.Equal(0.5f, tag.enemyHp.fillAmount);
        // When the countdown ends, the TNT trigger fires. After two frames that loses the battle,
        // hides the bar and plays an explosion sound.
        Assert.True(EnemyScenes.Until(() => Context.GetKv<string>("tmp_event_trigger") == "TNT", 450));
        Frames(2);
        Assert.Equal("STATE_LOSE", SingletonScript<ShooterUIManager>.Instance.currentStateName);
        Assert.False(tnt.loadProgress.enabled);
        Assert.Contains(log, l => l.StartsWith("[Audio] play fx_explode2"));
    }

    [Fact]
    public void SpawnPointsSpawnTheirPrefabsInOrderOrAtRandomUntilDoneAndForgetTheirDead()
    {
        var scene = EnemyScenes.Build("MissionInfo_05");
        Frames(2);
        BattleScene.Start();
        var paths = new List<string> { "Prefabs/Enemy/carrier_01", "Prefabs/Enemy/uav_01" };
        var order = Scenes.Add<OrderCombatantSpawn>("order", scene.root);
        // The order spawn point is moved away from the origin so the check on spawned[1]'s
        // position is meaningful.
        order.transform.position = new Vector3(0, 0, 30);
        order.spawnName = "order";
        order.prefabPaths = paths;
        var random = Scenes.Add<RandomCombatantSpawn>("random", scene.root);
        random.spawnName = "random";
        random.targetCount = 2;
        random.prefabPaths = paths;
        var manager = SingletonScript<CombatantSpawnManager>.Instance;
        // The manager registers spawn points in the order they were created.
        Assert.Equal(new AbsCombatantSpawn[] { order, random }, manager.spawns);
        Assert.Same(order.transform, order.selfTransform);
        var spawned = new[] { order.Spawn(), order.Spawn(), random.Spawn(), random.Spawn() };
        // Order spawns each of its two paths once, and random stops at its targetCount of 2. After
        // that, both return null.
        Assert.Null(order.Spawn() ?? random.Spawn());
        // Order spawns in list order: carrier first, then drone.
        Assert.Equal(new[] { typeof(AICarrierController), typeof(AIUavController) }, spawned.Take(2).Select(go => go.GetComponent<AbsCombatantController>().GetType()));
        Assert.Equal(order.transform.position, spawned[1].transform.position);
        // Random parents its spawns under itself.
        Assert.All(spawned.Skip(2), go => Assert.Same(random.transform, go.transform.parent));
        Assert.True(manager.IsSpawnDone());
        // The manager can still spawn by name after its points are done.
        Assert.NotNull(manager.Spawn("random", paths[0]));
        manager.ResetSpawn();
        Assert.False(manager.IsSpawnDone());
        spawned[0].GetComponent<AbsCombatantController>().RestartWithState(CombatantStateType.Die);
        Frames(2);
        // After the carrier dies, order forgets it and keeps only the drone.
        Assert.Single(order.children);
    }

    [Fact]
    public void EffectsComeFromTheirPoolsPlayAndGoBackAfterTheirTimeWithACapOnHowManyLive()
    {
        var go = Scenes.Go("_EffectsManager");
        // The object is kept inactive so that goRecycles is assigned before EffectsManager's Awake
        // runs, which Unity delays on inactive objects.
        go.SetActive(false);
        var fx = go.AddComponent<EffectsManager>();
        var impact = Scenes.Go(EffectsManager.EffectType.WFXM_BImpactSoftBodyHole.ToString(), go, typeof(ParticleEmitter), typeof(ParticleSystem), typeof(ParticleTimer));
        fx.goRecycles = new List<GameObjectRecycle> { new GameObjectRecycle { origGo = impact, count = 3 } };
        go.SetActive(true);
        // The template object is switched off once the pool is built.
        Assert.False(impact.activeSelf);
        Frames(40);
        for (int i = 0; i < 35; i++) fx.Effect(Vector3.zero, Vector3.up, EffectsManager.EffectType.WFXM_BImpactSoftBodyHole, 1f);
        Frames(1);
        var live = fx.GetComponentsInChildren<ParticleTimer>().Where(t => t.gameObject.activeSelf).ToArray();
        // Of the 35 requests, maxEffectCount + 1 effects are live at once.
        Assert.Equal(fx.maxEffectCount + 1, live.Length);
        Assert.All(live, t => Assert.True(t.GetComponent<ParticleEmitter>().emit && t.GetComponent<ParticleSystem>().isPlaying && t.GetComponent<ParticleSystem>().playbackSpeed == 60));
        Frames(31);
        // After 31 more frames every effect has gone back to its pool.
        Assert.Equal(0, fx.currentEffectCount);
        Assert.All(live, t => Assert.False(t.gameObject.activeSelf || t.GetComponent<ParticleEmitter>().emit));
        int pooled = fx.GetComponentsInChildren<ParticleTimer>(true).Length;
        fx.Effect(Vector3.one, Quaternion.identity, EffectsManager.EffectType.WFXM_BImpactSoftBodyHole, 1f);
        // The next effect reuses a pooled object, so the total object count does not grow.
        Assert.Equal(new[] { pooled, 1 }, new[] { fx.GetComponentsInChildren<ParticleTimer>(true).Length, fx.currentEffectCount });
        // The main camera must exist for BulletTrajectory.
        Scenes.Go("camera", null, typeof(Camera)).tag = "MainCamera";
        var trail = Scenes.Go(EffectsManager.EffectType.BulletTrajectory_Black.ToString(), go, typeof(BulletTrajectory)).GetComponent<BulletTrajectory>();
        (trail.headTran = Scenes.Go("head", trail.gameObject).transform).localPosition = new Vector3(0, 0, 0.5f);
        trail.tailTran = Scenes.Go("tail", trail.gameObject).transform;
        trail.gameObject.SetActive(false);
        fx.goRecycles.Add(new GameObjectRecycle { origGo = trail.gameObject });
        fx.BulletTrajectory(null, new Vector3(0, 0, 20), Scenes.Go("muzzle").transform, EffectsManager.EffectType.BulletTrajectory_Black);
        Frames(1);
        // Two effects are live: the new impact and the bullet trail.
        Assert.Equal(2, fx.currentEffectCount);
        Frames(15); // 20 at 50 a second
        Assert.Equal(1, fx.currentEffectCount);
    }

    [Fact]
    public void AnimationsReplayLoopOrPickAtRandomPlayInRealTimeAndImageEffectsComeOnlyOnHighEndDevices()
    {
        var crane = Scenes.Go("crane", null, typeof(Animation));
        var loop = crane.AddComponent<LoopAnimation>();
        loop.name = "Take 001";
        // With loop time 2, the clip is off after 40 frames and back on after 25 more.
        loop.time = 2;
        var soldier = Scenes.Go("soldier", null, typeof(Animation), typeof(SoldierAnimation));
        soldier.SetActive(false);
        var random = soldier.AddComponent<RandomAnimation>();
        random.randomAnims = new List<string> { "idle_01", "idle_02" };
        random.sa = soldier.GetComponent<SoldierAnimation>();
        soldier.SetActive(true);
        // AutoDeactive switches its object off as soon as it is added.
        Assert.False(Scenes.Go("prefab_part", null, typeof(AutoDeactive)).activeSelf);
        Frames(1);
        Assert.Contains(random.sa.currentAnim, random.randomAnims);
        // RandomAnimation plays one of its listed clips, and idle_02 is set to loop.
        Assert.True(soldier.animation[random.sa.currentAnim].enabled && soldier.animation["idle_02"].wrapMode == WrapMode.Loop);
        Frames(40);
        Assert.False(crane.animation["Take 001"].enabled);
        Frames(25);
        Assert.True(crane.animation["Take 001"].enabled);
        bool done = false;
        // The first PlayC runs with time frozen, and it must still finish within 40 steps.
        Time.timeScale = 0;
        loop.StartCoroutine(crane.animation.PlayC("open", false, () => done = true));
        Assert.True(EnemyScenes.Until(() => done, 40));
        done = false;
        // The time scale is restored before the second call so later code runs at normal speed.
        Time.timeScale = 1;
        loop.StartCoroutine(crane.animation.PlayC("open", true, () => done = true));
        Assert.True(EnemyScenes.Until(() => done, 40));
        var camera = Scenes.Go("camera", null, typeof(NightVisionEffectWrapper), typeof(BlurEffectWrapper));
        camera.GetComponent<NightVisionEffectWrapper>().Enabled = false;
        // Begin turns the blur and its tween on. The night vision stays off because its wrapper is
        // disabled.
        camera.GetComponent<BlurEffectWrapper>().Begin();
        Assert.Equal(new[] { false, true, true }, new[] { camera.GetComponent<NightVision>().enabled, camera.GetComponent<BlurEffect>().enabled, camera.GetComponent<TweenBlurEffect>().enabled });
        Frames(40);
        // The blur turns itself off after the forward tween.
        Assert.False(camera.GetComponent<BlurEffect>().enabled);
        camera.GetComponent<TweenBlurEffect>().Play(false);
        Frames(40);
        // Playing the tween backward turns the blur on again with 3 iterations.
        Assert.True(camera.GetComponent<BlurEffect>().enabled && camera.GetComponent<BlurEffect>().iterations == 3);
        // The memory value is set low to make the device read as low-end. The finally block clears
        // it so later tests are not affected.
        System.Environment.SetEnvironmentVariable("UNITY_SYSTEM_MEMORY", "512");
        try
        {
            var low = Scenes.Go("low camera", null, typeof(NightVisionEffectWrapper), typeof(BlurEffectWrapper));
            low.GetComponent<BlurEffectWrapper>().Begin();
            // On the low-end device neither image-effect component is created, and both wrappers
            // report disabled.
            Assert.Null(low.GetComponent<NightVision>() ?? (Component)low.GetComponent<BlurEffect>());
            Assert.False(low.GetComponent<NightVisionEffectWrapper>().Enabled || low.GetComponent<BlurEffectWrapper>().Enabled);
        }
        finally { System.Environment.SetEnvironmentVariable("UNITY_SYSTEM_MEMORY", null); }
    }
}
