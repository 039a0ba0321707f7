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
        Random.InitState(1);
        var scene = EnemyScenes.Build("MissionInfo_01");
        Frames(2);
        BattleScene.Start();
        var states = new System.Collections.Generic.HashSet<CombatantStateType>();
        for (int i = 0; i < 1200; i++) { Frames(1); foreach (var e in scene.aiCamp.combatants) states.Add(e.CurrentEnum); }
        Assert.Superset(new System.Collections.Generic.HashSet<CombatantStateType> { CombatantStateType.Goto, CombatantStateType.Crouch, CombatantStateType.Aim, CombatantStateType.Reload, CombatantStateType.Attack }, states);
        var a = scene.aiCamp.combatants[0];
        Assert.Equal(scene.terrain.FindMissionPoint("B01").transform.position, a.transform.position);
        Assert.False(a.weapons[1].gameObject.activeSelf);
        Assert.InRange(scene.player.characterInfo.currentHp, 1, 999);
        Assert.Equal(30, scene.player.weapon.weaponInfo.currentCart);
        Assert.NotSame(a.weapon.weaponInfo, scene.aiCamp.combatants[1].weapon.weaponInfo);
        GameManager.Post(GameEvent.GameEventType.GamePause);
        var before = new[] { scene.player.characterInfo.currentHp, a.weapon.weaponInfo.currentCart, (int)a.CurrentEnum };
        Frames(300);
        Assert.Equal(before, new[] { scene.player.characterInfo.currentHp, a.weapon.weaponInfo.currentCart, (int)a.CurrentEnum });
    }
}
