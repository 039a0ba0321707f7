using System.Linq;
using Jalrinor.Cs;
using Jalrinor.Shooter.Messages;
using UnityEngine;
using Xunit;

public class EnemyTests : Scene
{
    static GameContext Context { get { return Singleton<GameContext>.Instance; } }
    static GameCommander Commander { get { return SingletonScript<GameCommander>.Instance; } }

    [Fact]
    public void KillsPayTheBattleAndCountPerGroupTheNextGroupSpawnsAndTheLastKillWins()
    {
        var scene = EnemyScenes.Build("MissionInfo_01");
        Frames(2);
        BattleScene.Start();
        Frames(10);
        Assert.Equal(2, Context.GetKv<int>("og_enemy_count"));
        foreach (var enemy in scene.aiCamp.combatants.ToArray()) EnemyScenes.Kill(enemy, scene.player);
        Assert.Equal(new[] { 20, 40, 2, 2, 2 }, new[] { Context.player_exp_tmp, Context.player_money_tmp, Context.GetKv<int>("og_enemy_killed"), Context.GetKv<int>("group_1_killed"), Context.GetKv<int>("Character_01_killed") });
        Assert.True(Commander.IsClearOtherCamp(Camp.Camp0));
        Frames(5);
        Assert.Equal(GameEvent.GameEventType.GameStart, SingletonScript<GameManager>.Instance.currentEvent);
        var last = scene.aiCamp.combatants.Single();
        Assert.Equal("AI_0104", last.name);
        Assert.Same(last, Commander.RandomEnemy(Camp.Camp0));
        Assert.False(Commander.IsLastShoot(scene.player, last, 10));
        Assert.True(Commander.IsLastShoot(scene.player, last, 400));
        EnemyScenes.Kill(last, scene.player);
        Frames(15);
        Assert.Equal(GameEvent.GameEventType.GameOver, SingletonScript<GameManager>.Instance.currentEvent);
        Assert.Equal("STATE_WIN", SingletonScript<ShooterUIManager>.Instance.currentStateName);
        Assert.Equal(3, Context.GetKv<int>("og_enemy_killed"));
    }

    [Fact]
    public void ThePvpEnemyFightsWithTheRivalsNameWeaponsAndLevelAndItsDeathIsAPvpWin()
    {
        var scene = EnemyScenes.Build("MissionInfo_Pvp");
        SingletonScript<GameManager>.Instance.playingSceneParam.enemyInfo = com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.CreateBuilder()
            .SetName("Rival").SetLevel(3).SetWeapon1("WeaponInfo_03").SetWeapon1Levels("1,1,0,0").SetWeapon2("WeaponInfo_04").SetWeapon2Levels("0,0,0,2").BuildPartial();
        Frames(2);
        BattleScene.Start();
        Frames(10);
        var rival = scene.aiCamp.combatants.Single();
        Assert.Equal(new object[] { "Rival", 1200, 3, 418, 27 }, new object[] { rival.characterInfo.name, rival.characterInfo.currentHp, rival.characterInfo.level, rival.characterInfo.power, rival.characterInfo.atk });
        Assert.Equal(new[] { "WeaponInfo_03", "WeaponInfo_04" }, rival.weapons.Select(w => w.weaponInfo.ID));
        EnemyScenes.Kill(rival, scene.player);
        Frames(5);
        Assert.Equal("STATE_PVP_WIN", SingletonScript<ShooterUIManager>.Instance.currentStateName);
    }

    [Fact]
    public void WhileOneLocksAnActionOnlyItMayDoItThenTheCampWaitsOutTheCooldown()
    {
        var camp = BattleScene.Build("MissionInfo_01", false, false).playerCamp;
        camp.Lock(MessageType.Aim, "a");
        Assert.Equal(new[] { true, false }, new[] { camp.CanDo(MessageType.Aim, "a"), camp.CanDo(MessageType.Aim, "b") });
        camp.Unlock(MessageType.Aim, "a");
        camp.Do(MessageType.Aim);
        Assert.False(camp.CanDo(MessageType.Aim, "a"));
        Frames(31);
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
        var anims = new System.Collections.Generic.HashSet<string>();
        for (int i = 0; i < 150; i++) { Frames(1); anims.Add(hostage.combatantAnimation.currentAnim); }
        Assert.Contains("H1run_01", anims);
        Assert.Equal(scene.terrain.FindMissionPoint("B05").transform.position, hostage.transform.position);
        Assert.Equal(2, scene.aiCamp.GetAvailableCount());
        foreach (var enemy in scene.aiCamp.combatants.Where(c => c != hostage).ToArray()) EnemyScenes.Kill(enemy, scene.player);
        Frames(5);
        EnemyScenes.Kill(scene.aiCamp.GetAvailableOne(), scene.player);
        Frames(15);
        Assert.Equal("STATE_WIN", SingletonScript<ShooterUIManager>.Instance.currentStateName);
        Assert.Equal(new[] { 3, 3 }, new[] { Context.GetKv<int>("og_enemy_killed"), hostage.characterInfo.currentHp > 0 ? 3 : 0 });
    }

    [Fact]
    public void SoldiersTakeCoverAimAtThePlayerReloadAndFireBurstsEachFromItsOwnMagazineAndStopWhilePaused()
    {
        var scene = EnemyScenes.Build("MissionInfo_01");
        Frames(2);
        BattleScene.Start();
        var states = new System.Collections.Generic.HashSet<CombatantStateType>();
        var all = new[] { CombatantStateType.Goto, CombatantStateType.Crouch, CombatantStateType.Aim, CombatantStateType.Reload, CombatantStateType.Attack };
        Assert.True(EnemyScenes.Until(() =>
        {
            foreach (var e in scene.aiCamp.combatants) states.Add(e.CurrentEnum);
            return states.IsSupersetOf(all) && scene.player.characterInfo.currentHp < 1000;
        }, 1800));
        var a = scene.aiCamp.combatants[0];
        Assert.False(a.weapons[1].gameObject.activeSelf);
        Assert.Equal(30, scene.player.weapon.weaponInfo.currentCart);
        Assert.NotSame(a.weapon.weaponInfo, scene.aiCamp.combatants[1].weapon.weaponInfo);
        GameManager.Post(GameEvent.GameEventType.GamePause);
        var before = new[] { scene.player.characterInfo.currentHp, a.weapon.weaponInfo.currentCart, (int)a.CurrentEnum };
        Frames(300);
        Assert.Equal(before, new[] { scene.player.characterInfo.currentHp, a.weapon.weaponInfo.currentCart, (int)a.CurrentEnum });
    }

    [Fact]
    public void TheMissionScriptMakesSoldiersPatrolIdleDisappearAndUseSkillsWithThePlayerWarned()
    {
        var scene = EnemyScenes.Build("MissionInfo_03");
        scene.player.characterInfo.currentHp = 99999;
        Frames(2);
        BattleScene.Start();
        Frames(10);
        var ai = scene.aiCamp.combatants.ToArray();
        Assert.Equal(new[] { CombatantStateType.Patrol, CombatantStateType.Idle1 }, new[] { ai[0].CurrentEnum, ai[1].CurrentEnum });
        Frames(180);
        Assert.DoesNotContain(ai[1], scene.aiCamp.combatants);
        Assert.False(ai[1].gameObject.activeSelf);
        Assert.Equal("Disappear", Context.GetKv<string>("tmp_event_trigger"));
        ai[3].characterInfo.currentHp = 100;
        Commander.Handle<bool>(Camp.Camp0, scene.player, MessageType.Warning);
        var warnings = new System.Collections.Generic.HashSet<string>();
        Assert.True(EnemyScenes.Until(() =>
        {
            foreach (string w in new[] { "war_01_warning101", "war_01_warning102" }) if (GameObjectPool.Instance.FindComponent<UIWidget>(w).enabled) warnings.Add(w);
            return warnings.Count == 2 && ai[3].characterInfo.currentHp > 100 && scene.player.characterInfo.currentHp < 99000;
        }, 1800));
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
        var warning = GameObjectPool.Instance.FindComponent<UIPanel>("warningpanel");
        Assert.True(warning.enabled);
        Frames(150);
        Assert.False(warning.enabled);
        Context.playerState = CombatantStateType.Goto;
        var states = new System.Collections.Generic.HashSet<CombatantStateType>();
        for (int i = 0; i < 180; i++) { Frames(1); states.Add(boss.CurrentEnum); }
        Assert.Contains(CombatantStateType.Reload, states);
        Context.playerState = CombatantStateType.Crouch;
        states.Clear();
        Assert.True(EnemyScenes.Until(() => { states.Add(boss.CurrentEnum); return states.Contains(CombatantStateType.UseSkill); }, 1800));
        Assert.DoesNotContain(CombatantStateType.Goto, states);
    }

    [Fact]
    public void VehiclesDriveWithEngineSoundFireTurretBurstsAndRocketsAndDieIntoWrecks()
    {
        var scene = EnemyScenes.Build("MissionInfo_05");
        scene.player.characterInfo.currentHp = 99999;
        Frames(2);
        BattleScene.Start();
        Frames(60);
        Assert.Equal(new[] { "AI_0501", "AI_0503" }, scene.aiCamp.combatants.Select(c => c.name));
        var drone = (AIUavController)scene.aiCamp.combatants.Single(c => c is AIUavController);
        AICarrierController carrier = null;
        Assert.True(EnemyScenes.Until(() => (carrier = (AICarrierController)scene.aiCamp.combatants.Find(c => c.GetType() == typeof(AICarrierController))) != null
            && carrier.weapon.weaponInfo.currentCart < 300 && log.Exists(l => l.StartsWith("[Audio] play fx_explode2")), 1800));
        Assert.Equal(scene.terrain.FindMissionPoint("C02").transform.position, carrier.transform.position);
        Assert.InRange(Vector3.Angle(carrier.weaponTrans.forward, carrier.GetAimPosition() - carrier.weaponTrans.position), 0, 1);
        Assert.Equal(scene.terrain.FindMissionPoint("D02").transform.position, drone.transform.position);
        Assert.InRange(drone.weapon.weaponInfo.currentCart, 1, 299);
        foreach (string sound in new[] { "fx_vehicle", "fx_uav", "fx_rpg" }) Assert.Contains(log, l => l.StartsWith("[Audio] play " + sound));
        EnemyScenes.Kill(carrier, scene.player);
        EnemyScenes.Kill(drone, scene.player);
        Frames(5);
        Assert.False(carrier.GetComponent<MeshRenderer>().enabled || drone.GetComponentInChildren<MeshRenderer>().enabled);
        Assert.NotNull(carrier.transform.Find("carrier_destroyed(Clone)"));
        Frames(150);
        Assert.False(carrier.gameObject.activeSelf || drone.gameObject.activeSelf);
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
            Assert.Equal(2, scene.aiCamp.combatants.Count);
            SingletonScript<GameManager>.Instance.Attack(drum.gameObject, scene.player.gameObject, new AbsShooterHit { gameObject = drum.gameObject, point = drum.transform.position });
        }
        Frames(2);
        Assert.Equal("AI_0101", scene.aiCamp.combatants.Single().name);
        Assert.Equal(new[] { 300, 1, 1 }, new[] { scene.aiCamp.combatants[0].characterInfo.currentHp, Context.og_oildrum_killed, Context.GetKv<int>("og_enemy_killed") });
        Assert.False(drum.gameObject.activeInHierarchy);
    }
}
