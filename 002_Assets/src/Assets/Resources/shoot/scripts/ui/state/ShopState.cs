/*
 * Panel UI state for the shop, which has four tabs: assault and sniper weapon lists, handled only
 * on high-end devices, plus chests and packages. ShowChest fills each empty weapon list once and
 * marks the chosen tab through SetTab. It also resets the matching weapon adapter, then resets it
 * again 0.2 seconds later. Reset opens the assault tab on high-end devices and the chest tab
 * otherwise. LastState returns to the main state after loading.
 */
using UnityEngine;

public class ShopState : AbsShooterPanelCoroutineUIState
{
    /// <summary>
    /// Each value is mapped to its button, label and scroll only inside ShowChest.
    /// </summary>
    public enum ShopTab
    {
        Assaults,
        Snipers,
        Chests,
        Packages,
    };

    public static void ShowChest(ShopTab shopTab)
    {
        // On other devices the weapon tabs are never filled, selected or hidden; only the chest
        // and package tabs are switched.
        if (SysInfoManager.IsSysLevelHigh)
        {
            ShopWeaponAdapter shopWeaponAdapter1 = GameObjectPool.Instance.FindComponent<ShopWeaponAdapter>("ShopAssualtAdapter");
            ShopWeaponAdapter shopWeaponAdapter2 = GameObjectPool.Instance.FindComponent<ShopWeaponAdapter>("ShopSniperAdapter");

            // A list is built only while it is empty, so reopening the shop keeps the existing
            // order.
            if (shopWeaponAdapter1.GetItemCount() <= 0)
            {
                shopWeaponAdapter1.Items = new System.Collections.Generic.List<Jalrinor.Excel.WeaponInfo>();
                System.Collections.Generic.List<Jalrinor.Excel.WeaponInfo> temps = ShooterData.Instance.GetWeaponInfos(1);
                // Even indices are added first, then odd ones; for example A,B,C,D,E becomes
                // A,C,E,B,D.
                for (int i = 0; i < temps.Count; i += 2)
                {
                    shopWeaponAdapter1.Items.Add(temps[i]);
                }
                for (int i = 1; i < temps.Count; i += 2)
                {
                    shopWeaponAdapter1.Items.Add(temps[i]);
                }
            }
            if (shopWeaponAdapter2.GetItemCount() <= 0)
            {
                shopWeaponAdapter2.Items = new System.Collections.Generic.List<Jalrinor.Excel.WeaponInfo>();
                System.Collections.Generic.List<Jalrinor.Excel.WeaponInfo> temps = ShooterData.Instance.GetWeaponInfos(2);
                for (int i = 0; i < temps.Count; i += 2)
                {
                    shopWeaponAdapter2.Items.Add(temps[i]);
                }
                for (int i = 1; i < temps.Count; i += 2)
                {
                    shopWeaponAdapter2.Items.Add(temps[i]);
                }
            }

            // Only the chosen tab passes true, so its scroll is active and the others are hidden;
            // choosing Chests or Packages switches both weapon tabs off.
            SetTab(shopTab == ShopTab.Assaults, "special_01_btnassualt", "special_01_labelassualt", "special_01_scroll03");
            SetTab(shopTab == ShopTab.Snipers, "special_01_btnsniper", "special_01_labelsniper", "special_01_scroll04");

            switch (shopTab)
            {
                case ShopTab.Assaults:
                    GameObjectPool.Instance.FindComponent<ShopWeaponAdapter>("ShopAssualtAdapter").Reset();
                    break;
                case ShopTab.Snipers:
                    GameObjectPool.Instance.FindComponent<ShopWeaponAdapter>("ShopSniperAdapter").Reset();
                    break;
            }

            // The same adapter reset runs again 0.2 seconds later through Handler.HandleDelay; the
            // delegate ignores its argument and uses the captured shopTab.
            Handler.Instance.HandleDelay(_=> {
                switch (shopTab)
                {
                    case ShopTab.Assaults:
                        GameObjectPool.Instance.FindComponent<ShopWeaponAdapter>("ShopAssualtAdapter").Reset();
                        break;
                    case ShopTab.Snipers:
                        GameObjectPool.Instance.FindComponent<ShopWeaponAdapter>("ShopSniperAdapter").Reset();
                        break;
                }
            }, 0.2f);
        }

        SetTab(shopTab == ShopTab.Chests, "special_01_btnchest", "special_01_labelchest", "special_01_scroll02");
        SetTab(shopTab == ShopTab.Packages, "special_01_btnshop", "special_01_labelshop", "special_01_scroll01");
    }

    /// <summary>
    /// SetTab swaps these two sprite names to mark a tab as selected or not.
    /// </summary>
    private const string sNormal = "btn_01";

    private const string sPressed = "btn_01P";

    public static void SetTab(bool show, string btnName, string labelName, string scrollName)
    {
        // SetActiveRecursively shows or hides the scroll together with all of its children.
        GameObjectPool.Instance.Find(scrollName).SetActiveRecursively(show);
        UIImageButton uiImageButton = GameObjectPool.Instance.FindComponent<UIImageButton>(btnName);
        UILabel uiLabel = GameObjectPool.Instance.FindComponent<UILabel>(labelName);
        // A selected tab rests on the pressed sprite, flips to the normal sprite while held, and
        // has a white label; an unselected tab is the reverse, with a gray label.
        if (show)
        {
            uiImageButton.normalSprite = sPressed;
            uiImageButton.hoverSprite = sPressed;
            uiImageButton.pressedSprite = sNormal;
            uiImageButton.disabledSprite = sPressed;
            uiImageButton.GetComponent<UISprite>().spriteName = sPressed;
            uiLabel.color = Color.white;
        }
        else
        {
            uiImageButton.normalSprite = sNormal;
            uiImageButton.hoverSprite = sNormal;
            uiImageButton.pressedSprite = sPressed;
            uiImageButton.disabledSprite = sNormal;
            uiImageButton.GetComponent<UISprite>().spriteName = sNormal;
            uiLabel.color = Color.gray;
        }
    }

    public override void Reset(Jalrinor.UI.AbsUIState fromState, params object[] messages)
    {
        GameObjectPool.Instance.FindComponent<ShopAdapter>("ShopAdapter").Reset();
        GameObjectPool.Instance.FindComponent<ChestAdapter>("ChestAdapter").Reset();
        if (SysInfoManager.IsSysLevelHigh)
        {
            ShowChest(ShopTab.Assaults);
        }
        else
        {
            ShowChest(ShopTab.Chests);
        }
    }

    public override string GoName()
    {
        return "special_01panel";
    }

    public override string Key()
    {
        return "STATE_SHOP";
    }

    public override Jalrinor.UI.AbsUIState LastState
    {
        get
        {
            // When the previous state is null or a loading state, the back step goes to
            // "STATE_MAIN" instead.
            if (base.LastState == null ||
                base.LastState.Key().Equals("STATE_LOADING") || base.LastState.Key().Equals(
                "STATE_LOADING_MISSION"))
            {
                return Cs.SingletonScript<ShooterUIManager>.Instance.Get("STATE_MAIN");
            }
            else
            {
                return base.LastState;
            }
        }
        // The setter only forwards, so a stored loading state is still replaced by the main state
        // each time the property is read.
        set
        {
            base.LastState = value;
        }
    }
}
