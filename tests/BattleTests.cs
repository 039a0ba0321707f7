/*
 * Builds MissionInfo_01, lets two frames pass, then sends the loading tap. It checks what the
 * battle then sets up: the AI camp's first soldiers at their mission points with their data, and
 * the player settled at its default cover. A second case repeats the start under a low-memory
 * setting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : Scene
{
    [Fact]
    public void TheTapPutsThePlayerAtItsDefaultCoverAndTheAiCampSpawnsTheMissionsFirstEnemies()
    {
        var scene = BattleScene.Build("MissionInfo_01");
        Frames(2);
        BattleScene.Start();
        Frames(10);
        var enemies = scene.aiCamp.combatants;
        // The run's log is the failure message, so a wrong spawn list shows what happened.
        Assert.True(new[] { "AI_0101", "AI_0102" }.SequenceEqual(enemies.Select(e => e.name)), string.Join("\n", log));
        Assert.Equal(scene.terrain.FindMissionPoint("A02").transform.position, enemies[1].transform.position);
        Assert.Equal(300, enemies[1].characterInfo.currentHp);
        Assert.Equal(new[] { "WeaponInfo_01", "WeaponInfo_02" }, enemies[1].weapons.Select(w => w.weaponInfo.ID));
        Frames(160);
        Assert.Equal(scene.playerCovers.defaultBlindage.transform.position, scene.player.transform.position);
        Assert.Equal(CombatantStateType.Crouch, scene.player.CurrentEnum);
        Assert.Equal(30, scene.player.weapon.weaponInfo.currentCart);
    }

    [Fact]
    public void OnALowEndDeviceTheAiCampsSoldiersStartWithAThirdOfTheirHp()
    {
        // 512 marks the device as low-end, so the 300 hp seen in the other case becomes 100; the
        // finally clears it for later cases.
        System.Environment.SetEnvironmentVariable("UNITY_SYSTEM_MEMORY", "512");
        try
        {
            var scene = BattleScene.Build("MissionInfo_01");
            Frames(2);
            BattleScene.Start();
            Frames(10);
            Assert.Equal(new[] { 100, 100 }, scene.aiCamp.combatants.Select(e => e.characterInfo.currentHp));
        }
        finally { System.Environment.SetEnvironmentVariable("UNITY_SYSTEM_MEMORY", null); }
    }
}
