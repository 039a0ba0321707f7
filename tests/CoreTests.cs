/*
 * Checks that the main menu starts in STATE_MAIN with its panel shown, and that clicking the
 * settings button moves the UI manager to STATE_SETTING and shows the settings panel.
 */
using System.Linq;
using Jalrinor.Cs;
using UnityEngine;
using Xunit;

public class CoreTests : Scene
{
    [Fact]
    public void MainMenuOpensAndTheSettingsButtonSwitchesToItsState()
    {
        var ui = Scenes.MainMenu();
        var main = GameObjectPool.Instance.Find("mainmenu_01panel");
        Scenes.Button("mainmenu_01_btn01", main);
        Scenes.Panel("setting_01panel", ui);
        Frames(30);
        Assert.Equal("STATE_MAIN", ShooterUIManager.Instance.currentStateName);
        // The captured log is joined into the failure message, so a failing check shows what ran.
        Assert.True(main.activeSelf, string.Join("\n", log));
        UICamera.Click(GameObjectPool.Instance.Find("mainmenu_01_btn01"));
        Frames(30);
        Assert.True("STATE_SETTING" == ShooterUIManager.Instance.currentStateName, string.Join("\n", log));
        Assert.True(GameObjectPool.Instance.Find("setting_01panel").activeSelf, string.Join("\n", log));
    }
}
