using System;
using Jalrinor.Cs;
using UnityEngine;

/// <summary>Builds what the game's scenes would hold (scenes are not written): named objects, panels, data.</summary>
public static class Scenes
{
    public static void Data()
    {
        // The order is: context prepared, then data generated into ShooterData, then ShooterData
        // prepared, then the prepared flag set.
        Singleton<GameContext>.Instance.Prepare();
        ShooterData.WorkaroundNewGenerator().Generate(ShooterData.Instance, null);
        ShooterData.Instance.Prepare();
        // The same flag the loading scene's test expects after its worker-thread preparation.
        ShooterData.sPrepared = true;
    }

    public static GameObject Go(string name, GameObject parent = null, params Type[] components)
    {
        var go = new GameObject(name, components);
        // Without a parent the object is a scene root.
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    public static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        return Go(name, parent).AddComponent<T>();
    }

    /// <summary>A hidden panel as the UI states show it: anchor and its tweens.</summary>
    public static GameObject Panel(string name, GameObject parent = null, params Type[] components)
    {
        var panel = Go(name, parent, typeof(UIAnchor), typeof(TweenAnchor), typeof(TweenScale));
        foreach (Type t in components) panel.AddComponent(t);
        // Panels start hidden. A UI state shows the ones it uses.
        panel.SetActive(false);
        return panel;
    }

    /// <summary>A button as NGUI holds it: a sprite with an NGUIClick.</summary>
    public static NGUIClick Button(string name, GameObject parent)
    {
        return Go(name, parent, typeof(UISprite)).AddComponent<NGUIClick>();
    }

    /// <summary>The ShooterMain scene's UI: _UI with the state manager, the main panel and what MainState reads.</summary>
    public static GameObject MainMenu()
    {
        Data();
        // Loaded first, so the loaded level reads ShooterMain while the UI is built.
        Application.LoadLevel("ShooterMain");
        var ui = Go("_UI");
        ui.AddComponent<UIActionHandler>();
        ui.AddComponent<ShooterUIManager>();
        ui.AddComponent<MainUIHandler>();
        // The toast and its label are roots, not children of _UI.
        Add<ShooterToaster>("toast").label = Add<UILabel>("toast_label");
        var black = Go("black", ui, typeof(UISprite), typeof(TweenAlpha));
        black.SetActive(false);
        Go("player");
        var sale = Add<SpecialSaleTime>("SpecialSaleTime", ui);
        sale.us = Add<UISprite>("special_icon", sale.gameObject);
        sale.ul = Add<UILabel>("special_time", sale.gameObject);
        var cards = Add<CollectionCount>("CollectionCount", ui);
        cards.us = Add<UISprite>("card_badge", cards.gameObject);
        cards.text = Add<UILabel>("card_count", cards.gameObject);
        Panel("mainmenu_01panel", ui);
        ui.AddComponent<MainUIStateChanger>();
        return ui;
    }
}
