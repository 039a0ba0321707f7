using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>What the daily, list, settings, quit and dialog states read in the ShooterMain scene.</summary>
public static class DailyScenes
{
    /// <summary>A list row under the panel: labels and sprites by name; sprites named *btn* are buttons.</summary>
    public static GameObject Row(GameObject panel, string labels, string sprites)
    {
        // Each label and sprite name is one space-separated word, so a name must not contain a
        // space.
        GameObject row = Scenes.Go("row", panel);
        foreach (string n in labels.Split(' ')) Scenes.Add<UILabel>(n, row);
        // Only names containing "btn" get NGUIClick and UIAnchor, so only those rows' parts can
        // take a UICamera.Click.
        foreach (string n in sprites.Split(' '))
            if (n.Contains("btn")) Scenes.Go(n, row, typeof(UISprite), typeof(NGUIClick), typeof(UIAnchor));
            else Scenes.Add<UISprite>(n, row);
        return row;
    }

    /// <summary>A list adapter on _UI drawing its items into copies of the row.</summary>
    public static A List<A>(GameObject ui, GameObject row) where A : MonoBehaviour
    {
        // The row goes into the adapter's public "views" list as its first view, and the adapter
        // draws its items into copies of it.
        A adapter = ui.AddComponent<A>();
        ((List<GameObject>)typeof(A).GetField("views").GetValue(adapter)).Add(row);
        return adapter;
    }

    /// <summary>The reward balloon and the halo particle the reward clicks show.</summary>
    public static UIBallon Balloon()
    {
        UIBallon ballon = Scenes.Add<UIBallon>("UIBallon");
        ballon.go = Scenes.Go("ballon_go", ballon.gameObject);
        ballon.iconSprite = Scenes.Go("ballon_icon", ballon.go, typeof(UISprite), typeof(TweenAlpha)).GetComponent<UISprite>();
        ballon.contentLabel = Scenes.Go("ballon_text", ballon.go, typeof(UILabel), typeof(TweenAlpha)).GetComponent<UILabel>();
        ballon.anchor = ballon.go.AddComponent<UIAnchor>();
        ballon.tweenAnchor = ballon.go.AddComponent<TweenAnchor>();
        // The balloon starts hidden; the reward tests expect a claim to show it and time to hide
        // it again.
        ballon.go.SetActive(false);
        // The halo is built inactive so the loader's instance is set before the loader wakes on
        // SetActive(true).
        GameObject halo = Scenes.Go("UIHalo103Loader", null, typeof(UIAnchor));
        halo.SetActive(false);
        halo.AddComponent<GameObjectLoader>().instance = Scenes.Go("halo", halo);
        halo.SetActive(true);
        return ballon;
    }

    /// <summary>A badge counting what is ready: a sprite and a label under an object of that name.</summary>
    public static B Badge<B>(string name, GameObject parent) where B : MonoBehaviour
    {
        GameObject go = Scenes.Go(name, parent);
        // The badge component is added while inactive, so "us" and "text" are assigned before its
        // Awake and OnEnable run.
        go.SetActive(false);
        B badge = go.AddComponent<B>();
        typeof(B).GetField("us").SetValue(badge, Scenes.Add<UISprite>(name + "_us", go));
        // A badge type with no "text" field gets only its sprite.
        FieldInfo text = typeof(B).GetField("text");
        if (text != null) text.SetValue(badge, Scenes.Add<UILabel>(name + "_text", go));
        go.SetActive(true);
        return badge;
    }

    /// <summary>The settings panel: its "Settings" adapter with the three toggles and the sensitivity slider.</summary>
    public static SettingAdapter Settings(GameObject ui)
    {
        GameObject panel = Scenes.Panel("setting_01panel", ui);
        // These two buttons step the sensitivity slider up and down.
        Scenes.Button("setting_01_add01", panel);
        Scenes.Button("setting_01_add02", panel);
        SettingAdapter settings = Scenes.Go("Settings", panel).AddComponent<SettingAdapter>();
        settings.musicToggle = Toggle("setting_01_music", panel);
        settings.soundToggle = Toggle("setting_01_sound", panel);
        settings.notifyToggle = Toggle("setting_01_notify", panel);
        settings.controllSlider = Scenes.Add<UISlider>("setting_01_progress01", panel);
        settings.controllLabel = Scenes.Add<UILabel>("setting_01_txt01", panel);
        return settings;
    }

    /// <summary>
    /// A toggle whose on and off buttons are its children.
    /// </summary>
    static YxUIToggle Toggle(string name, GameObject panel)
    {
        YxUIToggle toggle = Scenes.Go(name, panel).AddComponent<YxUIToggle>();
        toggle.onButton = Scenes.Button(name + "_on", toggle.gameObject);
        toggle.offButton = Scenes.Button(name + "_off", toggle.gameObject);
        return toggle;
    }

    /// <summary>A dialog panel holding the dialog D named dialog: icons, labels, the OK button dialog_ok and the close button dialog_close.</summary>
    public static D Dialog<D>(GameObject ui, string panelName, string dialog) where D : TipsDialog
    {
        GameObject panel = Scenes.Panel(panelName, ui);
        // The dialog sits on a child of the panel, so tests reach the panel through
        // transform.parent.
        D d = Scenes.Go(dialog, panel).AddComponent<D>();
        d.iconSprite = Scenes.Add<UISprite>(dialog + "_icon", panel);
        d.positiveSprite = Scenes.Add<UISprite>(dialog + "_okicon", panel);
        d.titleLabel = Scenes.Add<UILabel>(dialog + "_title", panel);
        d.contentLabel = Scenes.Add<UILabel>(dialog + "_content", panel);
        d.positiveLabel = Scenes.Add<UILabel>(dialog + "_oktext", panel);
        d.positiveBtn = Scenes.Button(dialog + "_ok", panel);
        d.closeBtn = Scenes.Button(dialog + "_close", panel);
        // Only choice dialogs have a negative label; other TipsDialog kinds leave it unset.
        ChoiceDialog choice = d as ChoiceDialog;
        if (choice != null) choice.negativeLabel = Scenes.Add<UILabel>(dialog + "_notext", panel);
        return d;
    }
}
