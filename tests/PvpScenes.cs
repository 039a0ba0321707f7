/*
 * Builds the PvP part of the ShooterMain scene as named GameObjects carrying NGUI widgets and game
 * components, starts a local game server, and drives frames and clicks for the PvP tests. Pvp()
 * starts from Scenes.MainMenu() and adds panels, buttons and one view template per adapter.
 * Fight() then adds the ready screen and the win and lose panels on the same "_UI" object. Tests
 * find every widget by object name through GameObjectPool, so Text, Click and the names that Fill
 * creates all depend on these exact names. FreePort runs in the PvpTests constructor, before any
 * Server is created.
 */
using System;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>What the PvP screens read in the ShooterMain scene, and the game server on this machine.</summary>
public static class PvpScenes
{
    /// <summary>The client finds the server at GAME_SERVER_HOST/PORT: a free port unless one is set.</summary>
    public static void FreePort()
    {
        // A port already set in the environment is kept, so an outside setting wins over a picked
        // one.
        if (Environment.GetEnvironmentVariable("GAME_SERVER_PORT") != null) return;
        // Port 0 lets the OS pick an unused loopback port. The listener is started only to learn
        // that number and is stopped at once, which leaves the port free for the server.
        var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        l.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER_PORT", ((System.Net.IPEndPoint)l.LocalEndpoint).Port.ToString());
        l.Stop();
    }

    /// <summary>
    /// weekSeconds is the length of a PvP week. The default 3600 makes the weekly prize countdown
    /// start near "ENDS IN: 00:59:59", and Server(2) lets a week end while a test runs.
    /// </summary>
    public static ShooterGameServer Server(double weekSeconds = 3600)
    {
        return new ShooterGameServer(GameServerSetting.HOST, GameServerSetting.PORT, TimeSpan.FromSeconds(weekSeconds));
    }

    /// <summary>Runs frames until done (the server answers on its own thread).</summary>
    public static void Until(Func<bool> done, Func<string> why)
    {
        // The deadline is ten seconds of wall-clock time. Each pass checks done, runs one 1/30 s
        // frame and sleeps 1 ms. The assert calls done() once more, so a condition that turns true
        // right at the deadline still passes.
        for (var end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; Thread.Sleep(1)) PlayerLoop.RunFrame(1f / 30);
        Assert.True(done(), why());
    }

    /// <summary>A view as NGUI holds it: each "L:path" a label, "S:path" a sprite, "B:path" a button.</summary>
    public static GameObject View(string name, GameObject parent, string spec)
    {
        return Widgets(Scenes.Go(name, parent), spec);
    }

    /// <summary>
    /// Each space-separated part is a kind letter, a colon, then a slash path. Substring(2) skips
    /// "L:". Existing path nodes are reused, so "L:a/x L:a/y" builds one "a" with two labelled
    /// children, and only the last node of a path gets the component. Any letter other than L or S
    /// adds an NGUIClick.
    /// </summary>
    public static GameObject Widgets(GameObject view, string spec)
    {
        foreach (var part in spec.Split(' '))
        {
            var node = view;
            foreach (var n in part.Substring(2).Split('/'))
                node = node.transform.Find(n) != null ? node.transform.Find(n).gameObject : Scenes.Go(n, node);
            node.AddComponent(part[0] == 'L' ? typeof(UILabel) : part[0] == 'S' ? typeof(UISprite) : typeof(NGUIClick));
        }
        return view;
    }

    /// <summary>Gives each unset widget/object field of the component its own child, as the scene wires them.</summary>
    public static T Fill<T>(T c) where T : Component
    {
        // Only public fields of the static type T are scanned, and fields already set are left
        // alone. A GameObject field gets a bare child. A Component-typed field gets a child
        // carrying that component. The child is named "<object>.<field>", for example
        // "NameCostDialog.positiveBtn", which is the name the tests click.
        foreach (var f in typeof(T).GetFields())
            if (f.GetValue(c) == null && (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType)))
            {
                var go = Scenes.Go(c.name + "." + f.Name, c.gameObject);
                // The cast to object gives both branches of the conditional a common type.
                f.SetValue(c, f.FieldType == typeof(GameObject) ? (object)go : go.AddComponent(f.FieldType));
            }
        return c;
    }

    public static string Text(string name)
    {
        return GameObjectPool.Instance.FindComponent<UILabel>(name).text;
    }

    /// <summary>The main menu with the PvP screen, its dialogs and the network panel.</summary>
    public static GameObject Pvp()
    {
        // MainMenu must come first: it prepares the data, creates "_UI" and creates
        // "mainmenu_01panel", which the refresh button below is looked up under.
        var ui = Scenes.MainMenu();
        Scenes.Panel("netpanel", ui);
        var pvp = Scenes.Panel("pvppanel", ui);
        Scenes.Button("pvp_pvprefreshButton", GameObjectPool.Instance.Find("mainmenu_01panel"));
        Widgets(pvp, "B:pvp_rename B:pvp_pvpshopButton B:pvp_pvprewardButton");
        Fill(Scenes.Add<PvpPlayerAdapter>("PvpPlayerAdapter", ui));
        Scenes.Add<PvpEnemiesAdapter>("PvpEnemiesAdapter", ui).views.Add(View("pvp_enemy", pvp,
            "L:pvp_enemyname1 L:pvp_enemylv1 L:pvp_enemyrank1 L:pvp_enemypower1 L:pvp_enemyreward1/pvp_enemyreward1Text " +
            "L:pvp_enemyreward1/pvp_Revenge01 S:pvp_enemyicon1 B:pvp_enemyfire1/pvp_enemyfire1Button"));
        Scenes.Add<PvpShopAdapter>("PvpShopAdapter", ui).views.Add(View("pvpshop_item", Scenes.Panel("pvpshop_01panel", ui),
            "L:pvpshop_01_gunname02 L:pvpshop_01_gunname01 S:pvpshop_01_gunimage01 L:pvpshop_01_nub11 B:pvpshop_01_btn10"));
        Scenes.Add<ChestRewardAdapter>("ChestRewardAdapter1", ui).views.Add(View("chestreward", Scenes.Panel("chestreward1_dialogpanel", ui),
            "S:chestreward_icon L:chestreward_name L:chestreward_count B:chestreward1_dialog_btn01"));
        var prize = Scenes.Add<PvpRewardAdapter>("PvpRewardAdapter", ui);
        // uiTable is set before Fill(prize), so Fill leaves it alone and the item template is
        // parented under the table.
        prize.uiTable = Scenes.Add<UITable>("weeklyprize_table", Scenes.Panel("weeklyprize_01panel", ui));
        var spec = "L:weeklyprize_01_label01/weeklyprize_01_txt02 L:weeklyprize_01_prizetxt01 S:weeklyprize_01_enemyicon1";
        // For i = 1..3 this appends "weeklyprize_01_panelprizeinof01/…" through "…inof03", each
        // with a prize sprite and a prize count label.
        for (int i = 1; i <= 3; i++)
            spec += string.Format(" S:weeklyprize_01_panelprizeinof0{0}/weeklyprize_01_prize01 L:weeklyprize_01_panelprizeinof0{0}/weeklyprize_01_prizenub01", i);
        Fill(prize).views.Add(View("weeklyprize_item", prize.uiTable.gameObject, spec));
        var rewarded = Scenes.Panel("pvpreward3_dialogpanel", ui);
        Scenes.Add<PvpRewardedAdapter>("PvpRewardedAdapter", ui).views.Add(View("pvpreward_item", rewarded,
            "S:chestreward1_dialog_reward_icon L:chestreward1_dialog_reward_count"));
        Fill(Scenes.Add<TipsDialog>("PvpRewardedTipsDialog", rewarded));
        var name = Scenes.Panel("pvp_name_pvpname02", ui);
        Fill(Scenes.Add<TipsDialog>("NameCostDialog", name));
        // This label holds the typed name for renaming. The rename test writes "Zed" into it.
        Scenes.Add<UILabel>("pvp_name_txt105", name);
        return ui;
    }

    /// <summary>The ready screen and the PvP result panels with their buttons back to the PvP screen.</summary>
    public static void Fight(GameObject ui)
    {
        // ReadyAdapter sits on "_UI" itself, which is why the fight test finds it by that name.
        ui.AddComponent<PlayingUIHandler>();
        Scenes.Panel("ready_01panel", ui);
        Fill(Scenes.Add<CollectionCount>("CollectionCountReady", ui));
        var r = Fill(ui.AddComponent<ReadyAdapter>());
        // Fill created these four backgrounds as components on their own children. Each child gets
        // an NGUIClick so it behaves as a button.
        foreach (var bg in new[] { r.machineGunPowerBg, r.sniperPowerBg, r.machineGunPowerRedBg, r.sniperPowerRedBg }) bg.gameObject.AddComponent<NGUIClick>();
        // Both result panels get a TweenAlpha and the same widgets under their own prefix, for
        // example "pvpwin_01_btn01" and "pvplose_01_btn01".
        foreach (var p in new[] { "pvpwin_01", "pvplose_01" })
            Widgets(Scenes.Panel(p + "panel", ui, typeof(TweenAlpha)), string.Format("S:{0}_icon L:{0}_name L:{0}_rank S:{0}_star01 S:{0}_star02 S:{0}_star03 L:{0}_txt01 L:{0}_txt02 L:{0}_txt03 B:{0}_btn01", p));
    }

    public static void Click(string name)
    {
        UICamera.Click(GameObjectPool.Instance.Find(name));
    }
}
