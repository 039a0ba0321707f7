/*
 * Builds, through reflection and name conventions, the object trees the mission screens expect, so
 * game scripts can find their panels, widgets and adapters by name. Wire and Fill give each unset
 * public widget field a child object named after its owner and field. Builders keep objects
 * inactive while adding and wiring components, so Awake runs only once the fields are set. Menu
 * sets the shared UI camera that Guided and Guider read, so it has to run before WeaponScreen.
 */
using System;
using System.Reflection;
using Jalrinor.Excel;
using UnityEngine;

/// <summary>What the mission screens' scenes would hold: panels, named widgets, adapters wired with their widgets.</summary>
public static class MissionScenes
{
    /// <summary>
    /// Assigned by Menu and read by Guided and Guider; until Menu runs it is null.
    /// </summary>
    public static Camera camera;

    /// <summary>Gives each unset public widget or object field of c (and of its nested serializable parts) a child named "object_field".</summary>
    public static T Wire<T>(T c) where T : Component
    {
        Fill(c, c.gameObject, c.name);
        return c;
    }

    /// <summary>
    /// Walks public instance fields. For example, a component named "ready" with a null GameObject
    /// field startGo gets a child "ready_startGo". Component fields get a child carrying that type.
    /// Nested serializable parts are created and filled recursively with the longer prefix.
    /// </summary>
    static void Fill(object target, GameObject host, string prefix)
    {
        foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type t = f.FieldType;
            string name = prefix + "_" + f.Name;
            // Fields already set, for instance by a builder before wiring, are kept, and abstract
            // types cannot be created, so both are skipped.
            if (f.GetValue(target) != null || t.IsAbstract) continue;
            if (t == typeof(GameObject)) f.SetValue(target, Scenes.Go(name, host));
            else if (typeof(Component).IsAssignableFrom(t)) f.SetValue(target, Scenes.Go(name, host, t).GetComponent(t));
            else if (t.IsSerializable && t.DeclaringType == target.GetType())
            {
                object part = Activator.CreateInstance(t);
                Fill(part, host, name);
                f.SetValue(target, part);
            }
            // Only clicks created just above reach here, since fields that were set were skipped;
            // they get the neutral action.
            if (t == typeof(NGUIClick)) Neutral((NGUIClick)f.GetValue(target));
        }
    }

    /// <summary>A component on its own object, wired before it wakes.</summary>
    public static T Make<T>(string name, GameObject parent) where T : Component
    {
        // Added while inactive, the component's Awake waits until the object is activated again,
        // by which point Wire has set its fields.
        GameObject go = Scenes.Go(name, parent);
        go.SetActive(false);
        T c = Wire(go.AddComponent<T>());
        go.SetActive(true);
        return c;
    }

    public static void Named<T>(GameObject parent, params string[] names) where T : Component
    {
        // Each name becomes one child carrying a T, for scripts that look widgets up by name.
        foreach (string n in names) Scenes.Go(n, parent, typeof(T));
    }

    /// <summary>A button whose own action is neutral (shows itself): the game's handlers do the work.</summary>
    public static NGUIClick Button(string name, GameObject parent)
    {
        return Neutral(Scenes.Button(name, parent));
    }

    static NGUIClick Neutral(NGUIClick button)
    {
        // ShowPopup with its own name as the value keeps the click neutral, as the summary above
        // Button describes.
        button.uiAction = Jalrinor.UI.UIAction.ShowPopup;
        button.actionValue = button.name;
        return button;
    }

    /// <summary>A button the tutorial can copy: anchored to the UI camera.</summary>
    public static NGUIClick Guided(string name, GameObject parent)
    {
        NGUIClick button = Button(name, parent);
        // Reads the static camera, so Menu must already have set it.
        button.gameObject.AddComponent<UIAnchor>().uiCamera = camera;
        return button;
    }

    static GameObject Dialog(GameObject ui, string panel, string dialog)
    {
        // Returns the panel rather than the dialog, so callers can add more widgets under it, as
        // Menu does for the lose guide's label.
        GameObject p = Scenes.Panel(panel, ui);
        Make<TipsDialog>(dialog, p);
        return p;
    }

    static void Sprites<T>(T target, GameObject parent, string name, params Type[] extra)
    {
        // Only null UISprite fields are filled. Each gets a child named name_field carrying a
        // sprite, an anchor, a stretch and any extra types.
        foreach (FieldInfo f in typeof(T).GetFields())
            if (f.FieldType == typeof(UISprite) && f.GetValue(target) == null)
            {
                GameObject go = Scenes.Go(name + "_" + f.Name, parent, typeof(UISprite), typeof(UIAnchor), typeof(UIStretch));
                foreach (Type t in extra) go.AddComponent(t);
                f.SetValue(target, go.GetComponent<UISprite>());
            }
    }

    static UIGuider Guider(GameObject ui)
    {
        GameObject go = Scenes.Go("UIGuider", ui);
        // Kept inactive until every arrow, the point and the wired fields are in place, so the
        // guider wakes complete.
        go.SetActive(false);
        UIGuider guider = go.AddComponent<UIGuider>();
        guider.uiCamera = camera;
        // Each public Arrow field except currentArrow gets its own fresh Arrow.
        foreach (FieldInfo f in typeof(UIGuider).GetFields())
            if (f.FieldType == typeof(UIGuider.Arrow) && f.Name != "currentArrow")
            {
                var arrow = new UIGuider.Arrow();
                Sprites(arrow, go, f.Name, typeof(TweenAnchor), typeof(TweenAlpha), typeof(TweenScale));
                // The tweens were added as extras on the sprite's own object, so anchor and tweens
                // are read back from there.
                GameObject a = arrow.arrowSprite.gameObject;
                arrow.arrowAnchor = a.GetComponent<UIAnchor>();
                arrow.arrowTween = a.GetComponent<TweenAnchor>();
                arrow.arrowAlpha = a.GetComponent<TweenAlpha>();
                arrow.arrowScale = a.GetComponent<TweenScale>();
                f.SetValue(guider, arrow);
            }
        guider.point = new UIGuider.Point();
        Sprites(guider.point, go, "point");
        // Runs after the arrows and point are set, so Fill skips them and only wires what is still
        // null.
        Wire(guider);
        go.SetActive(true);
        return guider;
    }

    /// <summary>The main menu with level select, ready, the dialogs they open, part fragments, try and the tutorial.</summary>
    public static GameObject Menu(bool tutorial = false)
    {
        GameObject ui = Scenes.MainMenu();
        // The tutorial flag is set before anything is built, and the root stays inactive until the
        // end, so every component added below wakes only once the whole menu is wired.
        GameContext.Instance.tutorials_all = tutorial;
        ui.SetActive(false);
        // Created first because Guided, called next, anchors to it.
        camera = Scenes.Add<Camera>("uicamera", ui);
        Guided("mainmenu_01_mission01", GameObjectPool.Instance.Find("mainmenu_01panel"));

        GameObject level = Scenes.Panel("level_01panel", ui);
        Button("level_01_btn51", level);
        Button("level_01_btn52", level);
        MissionInfoAdapter missions = Make<MissionInfoAdapter>("MissionInfoAdapter", level);
        missions.uiCamera = camera;
        // Relies on Make's wiring having created downloadGo.
        Named<UISprite>(missions.downloadGo, "download_01_sceneimg01");
        GameObject view = Scenes.Go("missioninfo_01", missions.gameObject, typeof(UIAnchor), typeof(UISprite));
        GameObject face = Scenes.Go("missioninfo_01_panelbtn01", view);
        Named<UILabel>(face, "missioninfo_01_nub101", "missioninfo_01_nub102");
        Named<UISprite>(face, "missioninfo_01_star101", "missioninfo_01_star102", "missioninfo_01_star103", "missioninfo_01_star104",
            "missioninfo_01_lvstyle01", "missioninfo_01_boss01", "missioninfo_01_night01", "missioninfo_01_lock01");
        Button("missioninfo_01_btn201", face);
        // A single prototype view, with its labels, sprites and button, goes into the adapter's
        // views list.
        missions.views.Add(view);
        // missionInfoAdapter is set before Wire, so wiring keeps it.
        ui.AddComponent<MissionGroupAdapter>().missionInfoAdapter = missions;
        Wire(ui.GetComponent<MissionGroupAdapter>());

        GameObject ready = Scenes.Panel("ready_01panel", ui);
        Guided("ready_01_start01", ready);
        Button("ready_01_change01", ready);
        Wire(ui.AddComponent<WeaponAdapter>());
        Make<CollectionCount>("CollectionCountReady", ready);
        ReadyAdapter readyAdapter = Wire(ui.AddComponent<ReadyAdapter>());
        // Each of the four power backgrounds that Wire created also gets a neutral click.
        foreach (UISprite bg in new[] { readyAdapter.machineGunPowerBg, readyAdapter.sniperPowerBg, readyAdapter.machineGunPowerRedBg, readyAdapter.sniperPowerRedBg })
            Neutral(bg.gameObject.AddComponent<NGUIClick>());
        Button("energy_01_close01", Scenes.Panel("energy_01panel", ui));
        Dialog(ui, "tips_dialogpanel", "TipsDialog");
        Named<UILabel>(Dialog(ui, "loseguide_dialogpanel", "LoseGuideDialog"), "loseguide_dialog_txt03");

        GameObject frags = Scenes.Panel("missiondialogpanel", ui);
        PartFragAdapter fragAdapter = Wire(ui.AddComponent<PartFragAdapter>());
        GameObject row = Scenes.Go("missiondialog_row", frags);
        Named<UILabel>(row, "missiondialog_text3", "missiondialog_text4");
        Button("missiondialog_btn01", row);
        fragAdapter.views.Add(row);
        // Weapon 1 set here is what WeaponScreen later lists.
        ui.AddComponent<WeaponGoList>().weaponInfo = ShooterData.Instance.Weapon1();
        Make<TryAdapter>("TryAdapter", Scenes.Panel("try_01panel", ui));

        Guider(ui);
        Scenes.Go("MainMenuTutorialManager", ui).AddComponent<MainMenuTutorialManager>();
        ui.SetActive(true);
        return ui;
    }

    /// <summary>The weapon screen's list showing weapon 1, with the part panels the upgrade tutorial points at.</summary>
    public static WeaponGoList WeaponScreen()
    {
        GameObject ui = GameObjectPool.Instance.Find("_UI");
        WeaponGoList list = ui.GetComponent<WeaponGoList>();
        // drag3d is set before Wire so wiring keeps it and fills only the remaining fields.
        list.drag3d = Scenes.Go("weapon_render", ui, typeof(UISprite), typeof(UIAnchor)).AddComponent<NGUIDrag3D>();
        Wire(list);
        Halos(ui);
        list.items = new System.Collections.Generic.List<WeaponInfo> { list.weaponInfo };
        GameObject model = Scenes.Go("weapon_model", ui);
        Scenes.Go("Camera_GongJi", Scenes.Go("Weapon", model));
        // The model holds a Weapon child with a Camera_GongJi child, and is the list's only game
        // object.
        list.gameObjects = new[] { model };
        GameObject panel = Scenes.Panel("weapon_01panel", ui);
        // Each button sits inside a guided panel, so the panel is the button's parent.
        Button("weapon_01_btn31", Guided("weapon_01_panel51", panel).gameObject);
        Button("weapon_01_btn10", Guided("weapon_01_panelbuy02", panel).gameObject);
        Button("weapon_01_btn01", panel);
        return list;
    }

    /// <summary>The loading screen of the ShooterLoadingMission scene, its three task labels and tap layer.</summary>
    public static ShooterSceneLoadingMission LoadingScreen()
    {
        // Loads the scene first, then builds the screen at the root, since the parent is null.
        Application.LoadLevel("ShooterLoadingMission");
        ShooterSceneLoadingMission screen = Make<ShooterSceneLoadingMission>("ShooterSceneLoadingMission", null);
        screen.taskDescriptions = new System.Collections.Generic.List<UILabel>();
        // i runs 1 to 3, giving loading_task01 through loading_task03.
        for (int i = 1; i <= 3; i++) screen.taskDescriptions.Add(Scenes.Add<UILabel>("loading_task0" + i, screen.gameObject));
        return screen;
    }

    /// <summary>The battle scene's UI as the result, level-up and rate screens read it, playing the given mission.</summary>
    public static GameObject Battle(string missionId)
    {
        // Data loads before the lookup by id, and the scene parameter is registered under
        // "ShooterPlaying" before the mission's own scene is loaded.
        Scenes.Data();
        var param = new PlayingSceneParam { missionInfo = ShooterData.Instance.GetDataItem<MissionInfo>(missionId) };
        ShooterSceneParam.SetSceneParam("ShooterPlaying", param);
        Application.LoadLevel(param.missionInfo.mission_scene);
        GameObject ui = Scenes.Go("_UI");
        ui.SetActive(false);
        ui.AddComponent<UIActionHandler>();
        ui.AddComponent<ShooterUIManager>();
        ui.AddComponent<PlayingUIHandler>();
        // Builds the buttons win_01_btn01..03, the labels win_01_txt01..03 and the sprites
        // win_01_star01..03.
        Add(Scenes.Panel("win_01panel", ui, typeof(TweenAlpha)), "win_01_btn0", "win_01_txt0", "win_01_star0");
        Named<UILabel>(GameObjectPool.Instance.Find("win_01panel"), "win_01_cash", "win_01_exp");
        Add(Scenes.Panel("lose_01panel", ui, typeof(TweenAlpha)), "lose_01_btn0");
        GameObject up = Scenes.Panel("levelup_01panel", ui);
        // The level-up adapter is wired before the named labels are added beside its widgets.
        Wire(ui.AddComponent<LevelupAdapter>());
        Named<UILabel>(up, "levelup_01_txt03", "levelup_01_txt102", "levelup_01_txt103", "levelup_01_txt104", "levelup_01_txt105");
        Scenes.Go("levelup_01_money01", up, typeof(UISprite), typeof(UIAnchor));
        Scenes.Go("levelup_01_levelup01", up, typeof(UISprite), typeof(UIAnchor), typeof(TweenScale), typeof(TweenAlpha));
        Halos(up);
        Button("levelup_01_btn01", up);
        Dialog(ui, "rate_dialogpanel", "RateDialog");
        ui.SetActive(true);
        return ui;
    }

    /// <summary>The halo particles UIParticleTask copies.</summary>
    static void Halos(GameObject parent)
    {
        foreach (string halo in new[] { "UIHalo101Loader", "UIHalo103Loader" })
        {
            GameObject h = Scenes.Go(halo, parent, typeof(UIAnchor));
            h.SetActive(false);
            // The loader's path is set while the object is inactive, so it wakes with
            // "Particles/UIHalo101Loader" or "Particles/UIHalo103Loader" already in place.
            h.AddComponent<GameObjectLoader>().path = "Particles/" + halo;
            h.SetActive(true);
        }
    }

    /// <summary>Buttons name1..3, labels, or sprites by prefix (a prefix ending in "btn0" gives buttons).</summary>
    static void Add(GameObject panel, params string[] prefixes)
    {
        foreach (string p in prefixes)
            for (int i = 1; i <= 3; i++)
            {
                // For example, "lose_01_btn0" gives buttons lose_01_btn01..03; a prefix ending
                // "txt0" gives labels; any other prefix gives sprites.
                if (p.EndsWith("btn0")) Button(p + i, panel);
                else Scenes.Go(p + i, panel, p.EndsWith("txt0") ? typeof(UILabel) : typeof(UISprite));
            }
    }
}
