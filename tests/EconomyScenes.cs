/*
 * Builds the GameObject hierarchies the economy tests drive: each screen helper adds the main-menu
 * button that opens it, a panel, its adapter components and the named child widgets they read.
 * Wire walks a component's public fields by reflection and creates a named child for each unset
 * GameObject, click, component, nested view class or list of those, so adapters get their widgets
 * without a prefab. View builds one list row from a compact name syntax and appends it to an
 * adapter's views. Child, Click and Main find objects by name afterwards, so the names created
 * here must match the ones the tests look up.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Jalrinor.UI;
using UnityEngine;

/// <summary>What the economy screens of ShooterMain hold: their panels, adapters and the widgets these read.</summary>
public static class EconomyScenes
{
    /// <summary>Gives each unset widget/object field (and nested view class) of c a child "go.field" holding it.</summary>
    public static T Wire<T>(T c, GameObject parent = null) where T : Component
    {
        // The component's own object is the default parent and its name the prefix, so the field
        // extraSlotBtn on EnergyBuyAdapter becomes a child named "EnergyBuyAdapter.extraSlotBtn",
        // which the tests click by that name.
        Fill(c, parent ?? c.gameObject, c.name);
        return c;
    }

    static void Fill(object target, GameObject parent, string prefix)
    {
        // GetFields without binding flags returns only public fields, so non-public fields are
        // never filled.
        foreach (FieldInfo f in target.GetType().GetFields())
        {
            Type t = f.FieldType;
            string name = prefix + "." + f.Name;
            // Fields that are already set are left alone, which lets a screen helper assign a
            // widget of its own before calling Wire.
            if (f.GetValue(target) != null) continue;
            // The order of the checks matters: GameObject and NGUIClick get their own builders
            // before the general Component case, and Transform is excluded because Unity does not
            // let a second Transform be added.
            if (t == typeof(GameObject)) f.SetValue(target, Scenes.Go(name, parent));
            else if (t == typeof(NGUIClick)) f.SetValue(target, Scenes.Button(name, parent));
            else if (typeof(Component).IsAssignableFrom(t) && t != typeof(Transform)) f.SetValue(target, Scenes.Go(name, parent).AddComponent(t));
            else if (t.IsNested && t.DeclaringType == target.GetType()) f.SetValue(target, New(t, parent, name, 0));
            else if (t.IsGenericType && t.GetGenericArguments()[0].DeclaringType == target.GetType())
            {
                IList list = (IList)Activator.CreateInstance(t);
                for (int i = 0; i < 8; i++) list.Add(New(t.GetGenericArguments()[0], parent, name, i));
                f.SetValue(target, list);
            }
        }
    }

    static object New(Type t, GameObject parent, string name, int i)
    {
        // Activator needs a public parameterless constructor on the view class.
        object o = Activator.CreateInstance(t);
        Fill(o, parent, name + i);
        return o;
    }

    /// <summary>A list view: "*name" a button, "#name" a sprite, other names labels; added to the adapter's views.</summary>
    public static GameObject View<T>(AbsListAdapter<T> adapter, GameObject parent, params string[] names)
    {
        GameObject view = Scenes.Go(adapter.name + "_view", parent);
        foreach (string n in names)
        {
            // The first character picks the widget and is stripped from the child name; an empty
            // name throws on n[0].
            if (n[0] == '*') Scenes.Button(n.Substring(1), view);
            else if (n[0] == '#') Scenes.Add<UISprite>(n.Substring(1), view);
            else Scenes.Add<UILabel>(n, view);
        }
        // Appended to the adapter's views, which the tests index to reach a row's widgets.
        adapter.views.Add(view);
        return view;
    }

    public static GameObject Child(GameObject root, string name)
    {
        // Searches inactive objects and the root itself; First throws if no object has that name
        // and returns the first in hierarchy order when several do.
        return root.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject;
    }

    public static T Child<T>(GameObject root, string name) where T : Component
    {
        return Child(root, name).GetComponent<T>();
    }

    public static void Click(string name)
    {
        // Looks the object up by name in the pool and sends it a click.
        UICamera.Click(GameObjectPool.Instance.Find(name));
    }

    static GameObject Main()
    {
        return GameObjectPool.Instance.Find("mainmenu_01panel");
    }

    /// <summary>The shop (four tabs), its package and chest rewards and the chest opening dialogs.</summary>
    public static GameObject Shop(GameObject ui)
    {
        Scenes.Button("mainmenu_01_btn03", Main());
        GameObject panel = Scenes.Panel("special_01panel", ui);
        // One row layout shared by the package tab and both weapon tabs: two sprites, three
        // labels, a button and the owned marker.
        string[] item = { "#special_item_weaponbag01", "special_item_nubA1", "special_item_nub12", "special_item_nub11", "#special_item_money02", "*special_item_btn10", "#special_item_btn11", "#special_item_own" };
        string[] tabs = { "shop", "chest", "assualt", "sniper" };
        string[] adapters = { "ShopAdapter", "ChestAdapter", "ShopAssualtAdapter", "ShopSniperAdapter" };
        for (int i = 0; i < 4; i++)
        {
            Scenes.Button("special_01_btn" + tabs[i], panel).gameObject.AddComponent<UIImageButton>();
            Scenes.Add<UILabel>("special_01_label" + tabs[i], panel);
            GameObject scroll = Scenes.Go("special_01_scroll0" + (i + 1), panel);
            // The adapters sit on ui while their rows go under each tab's scroll object; the
            // assault and sniper tabs both use ShopWeaponAdapter.
            Component adapter = Scenes.Go(adapters[i], ui).AddComponent(i == 0 ? typeof(ShopAdapter) : i == 1 ? typeof(ChestAdapter) : typeof(ShopWeaponAdapter));
            if (i == 1) View((ChestAdapter)adapter, scroll, "#chest_item_icon", "chest_item_name", "chest_item_price1", "chest_item_price5", "*chest_item_btn01", "*chest_item_btn05");
            else if (i == 0) View((ShopAdapter)adapter, scroll, item);
            else View((ShopWeaponAdapter)adapter, scroll, item);
        }
        // Builds the reward and opening dialogs twice, for the 1 and 5 variants, which differ only
        // by that number in every name.
        foreach (string n in new[] { "1", "5" })
        {
            GameObject reward = Scenes.Panel("chestreward" + n + "_dialogpanel", ui);
            View(Scenes.Add<ChestRewardAdapter>("ChestRewardAdapter" + n, ui), reward, "#chestreward_icon", "chestreward_name", "chestreward_count");
            Scenes.Button("chestreward" + n + "_dialog_btn01", reward);
            GameObject open = Scenes.Panel("chestopen" + n + "_dialogpanel", ui);
            Scenes.Add<UISprite>("chestopen" + n + "_dialog_reward_bg1", open);
            for (int i = 1; i <= 5; i++) Scenes.Add<UISprite>("chestopen" + n + "_dialog_reward_icon" + i, open);
            // Wire gives the dialog children such as "ChestOpen1TipsDialog.closeBtn" and
            // ".positiveBtn", which the chest test clicks.
            Wire(Scenes.Add<TipsDialog>("ChestOpen" + n + "TipsDialog", open));
        }
        Scenes.Panel("pvppanel", ui);
        return panel;
    }

    /// <summary>The gold and cash screens (one panel, one list of views for both adapters) and the SDK's receiver.</summary>
    public static GameObject Wallet(GameObject ui)
    {
        Scenes.Button("mainmenu_01_frame21", Main());
        Scenes.Button("mainmenu_01_frame22", Main());
        GameObject panel = Scenes.Panel("shop_01panel", ui);
        Scenes.Go("shop_video_btn", panel, typeof(UISprite), typeof(UIVideoAdapter));
        GoldsAdapter golds = ui.AddComponent<GoldsAdapter>();
        BucksAdapter bucks = ui.AddComponent<BucksAdapter>();
        // Both adapters write the same title label.
        golds.title = bucks.title = Scenes.Add<UILabel>("shop_01_title", panel);
        View(golds, panel, "#shop_01_item01", "#shop_01_money03", "shop_01_nub11", "shop_01_nub12", "*shop_01_btn10");
        // Sharing the list object means both adapters work on the same rows; the wallet test reads
        // one row on the gold screen and again on the cash screen.
        bucks.views = golds.views;
        ui.AddComponent<ShooterUnityHandler>();
        return panel;
    }

    /// <summary>The energy screen: count with its countdown, the refill and extra-slot buttons.</summary>
    public static GameObject Energy(GameObject ui)
    {
        Scenes.Button("mainmenu_01_frame20", Main());
        GameObject panel = Scenes.Panel("energy_01panel", ui);
        // Both adapters are wired under the same panel, each prefixing its children with its own
        // object's name.
        Wire(Scenes.Add<EnergyAdapter>("EnergyAdapter", panel));
        Wire(Scenes.Add<EnergyBuyAdapter>("EnergyBuyAdapter", panel));
        return panel;
    }

    /// <summary>A particle loader the UI particle tasks copy.</summary>
    public static void Halo(string name, GameObject ui)
    {
        GameObject go = Scenes.Go(name, ui, typeof(UIAnchor));
        // The object is inactive while the loader is added and its path set, so the loader's
        // startup on reactivation already sees the path.
        go.SetActive(false);
        go.AddComponent<GameObjectLoader>().path = "Prefabs/" + name;
        go.SetActive(true);
    }

    /// <summary>The lottery wheel (its deceleration as the scene sets it), the reward dialog and its balloon.</summary>
    public static SlyderAdapter Slyder(GameObject ui)
    {
        Scenes.Button("mainmenu_01_btn02", Main());
        GameObject panel = Scenes.Panel("slyder_01panel", ui);
        Scenes.Go("slyder_black", panel);
        GameObject wheel = Scenes.Go("UISlyder", panel);
        // Sets the wheel's deceleration before the adapter is wired on the same object.
        wheel.AddComponent<UISlyder>().dec = 100;
        SlyderAdapter slyder = Wire(wheel.AddComponent<SlyderAdapter>());
        // Must follow Wire, which is what creates the freePlay and collectionPlay buttons these
        // tweens are added to.
        slyder.freePlay.gameObject.AddComponent<TweenScale>();
        slyder.collectionPlay.gameObject.AddComponent<TweenScale>();
        GameObject dialog = Scenes.Panel("reward_dialogpanel", ui);
        Wire(Scenes.Add<TipsDialog>("RewardDialog", dialog));
        Scenes.Add<UIAnchor>("reward_dialog_btn01", dialog);
        Scenes.Add<UIAnchor>("reward_dialog_image01", dialog);
        Halo("UIHalo103Loader", ui);
        UIBallon ballon = Wire(Scenes.Add<UIBallon>("UIBallon", ui));
        // The icon and content widgets exist only once Wire has run, so the alpha tweens are added
        // after it.
        ballon.iconSprite.gameObject.AddComponent<TweenAlpha>();
        ballon.contentLabel.gameObject.AddComponent<TweenAlpha>();
        return slyder;
    }

    public static SpecialSaleAdapter SpecialSale(GameObject ui)
    {
        Scenes.Button("mainmenu_01_special_01", Main());
        // The sale adapter's children are named "SpecialSaleAdapter.*", matching the buy button
        // the sale test clicks.
        return Wire(Scenes.Add<SpecialSaleAdapter>("SpecialSaleAdapter", Scenes.Panel("specialsale_01panel", ui)));
    }

    /// <summary>The weapon screen: the carousel on _UI with its widgets in the panel, the equipped weapon's button, the weapon prefabs.</summary>
    public static WeaponGoList Weapons(GameObject ui)
    {
        // Marks both tutorial flags as done and clears the daily states before any part of the
        // weapon screen is built.
        GameContext.Instance.tutorials_mission = GameContext.Instance.tutorials_upgrade = true;
        ShooterDailyBonus.Instance.ClearDailyStates();
        WeaponAdapter equipped = ui.AddComponent<WeaponAdapter>();
        // The main-menu button is assigned before Wire so it is kept, and Wire only adds the
        // adapter's remaining widgets under the main menu panel.
        equipped.button = Scenes.Button("mainmenu_01_btn05", Main());
        Wire(equipped, Main());
        GameObject panel = Scenes.Panel("weapon_01panel", ui);
        WeaponGoList list = ui.AddComponent<WeaponGoList>();
        // The drag widget is assigned before Wire for the same reason, leaving the other list
        // widgets to be created under the panel.
        list.drag3d = Scenes.Go("weapon_render", panel, typeof(UISprite), typeof(UIAnchor)).AddComponent<NGUIDrag3D>();
        Wire(list, panel);
        Scenes.Button("weapon_01_btn31", Scenes.Go("weapon_01_panel51", panel));
        foreach (string n in new[] { "10", "10option", "11", "51" }) Scenes.Button("weapon_01_btn" + n, panel);
        Wire(Scenes.Add<TipsDialog>("UnlockDialog", Scenes.Panel("unlock_dialogpanel", ui)));
        Scenes.Go("MainMenuTutorialManager", ui, typeof(MainMenuTutorialManager));
        Halo("UIHalo101Loader", ui);
        Halo("UIHalo103Loader", ui);
        // For every weapon row, the prefab loaded from Resources gets an AbsGun when it has no
        // AbsWeapon and gets each of the three named children it lacks.
        foreach (Jalrinor.Excel.WeaponInfo w in ShooterData.Instance.SelectAll<Jalrinor.Excel.WeaponInfo>())
        {
            GameObject prefab = (GameObject)Resources.Load(AbsWeapon.PATH + w.ID);
            if (prefab.GetComponent<AbsWeapon>() == null) prefab.AddComponent<AbsGun>();
            foreach (string n in new[] { "Dummy_Rotate", "Camera_All", "Camera_GongJi" })
                if (prefab.transform.Find(n) == null) Scenes.Go(n, prefab);
        }
        return list;
    }
}
