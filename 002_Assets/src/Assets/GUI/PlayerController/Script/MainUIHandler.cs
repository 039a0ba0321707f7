/*
 * Turns main-menu clicks and "not enough item" events into UI state changes, network requests and
 * weapon-screen actions. Awake registers OnItemInfoEvent with the event manager and OnDestroy
 * removes it, so shortage events reach the handler only while it exists. OnHandleAction first
 * drops some clicks: the setting_01_btn01 button, any click while canClick is false, and any click
 * within half a second of the last accepted one (kept in lastAction). It then picks an action from
 * the clicked object's name, logs any exception, and returns false on every path. The static
 * CheckReward is called from the PVP refresh callback to show the weekly prize dialog and collect
 * it.
 */
using System;
using System.Linq;
using Dev;
using UnityEngine;
using Yx.Cs;
using Yx.Events;
using Jalrinor.Excel;
using Jalrinor.UI;
using com.veltevia.gameserver.shooter;

public class MainUIHandler : ShooterUIHandler
{
    /// <summary>
    /// Unscaled time (realtimeSinceStartup) of the last click that passed the filters;
    /// OnHandleAction compares new clicks against it, and because realtime ignores timeScale the
    /// throttle still works while the game is paused.
    /// </summary>
    private float lastAction;
	
	/// <summary>
	/// When false, OnHandleAction returns before doing anything, so every click is ignored until it
	/// is set back to true.
	/// </summary>
	public bool canClick = true;
	
    public override void Awake()
    {
        base.Awake();
        // Pairs with the Unregister in OnDestroy; without it the event manager would keep calling
        // into a destroyed handler.
        EventManager.Instance.Register<ShooterData.ItemInfoEvent>(OnItemInfoEvent);
    }

    private void OnDestroy()
    {
        EventManager.Instance.Unregister<ShooterData.ItemInfoEvent>(OnItemInfoEvent);
    }

    /// <summary>
    /// Acts only on NotEnough events and routes by itemInfo.price, which holds the id of the item
    /// that ran short. The switch and the if chain below both run, so one event can lead to two
    /// state changes. For example, price "item01" opens STATE_CASH, and if the item ID also
    /// contains "part_frag" the chain then opens STATE_PARTFRAG.
    /// </summary>
    private void OnItemInfoEvent(ShooterData.ItemInfoEvent itemInfoEvent)
    {
        try
        {
            if (itemInfoEvent.type != ShooterData.ItemInfoEvent.Type.NotEnough)
            {
                return;
            }

            switch (itemInfoEvent.itemInfo.price)
            {
                case "item01":
                    ChangeState("STATE_CASH");
                    break;
                case "item02":
                    ChangeState("STATE_GOLD");
                    break;
            }

            // The comma list is split into exact names on each call, so "Fragment1" or "Fragment2"
            // opens the slyder page, and "Fragment3" to "Fragment6" only show a toast.
            if ("Fragment1,Fragment2".Split(',').Contains(itemInfoEvent.itemInfo.price))
            {
                ChangeState("STATE_SLYDER");
            }
            else if ("Fragment3,Fragment4,Fragment5,Fragment6".Split(',').Contains(itemInfoEvent.itemInfo.price))
            {
                UIToaster.Instance.Toast("More details in PVP Shop");
            }
            else if (!string.IsNullOrEmpty(itemInfoEvent.itemInfo.ID) && itemInfoEvent.itemInfo.ID.Contains("part_frag"))
            {
                ChangeState("STATE_PARTFRAG");
            }
        }
        catch (Exception e)
        {
            // Errors such as a null itemInfo are logged and swallowed, so a bad event never
            // reaches the poster.
            Log.E(e);
        }
    }

    public override bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
    {
        // This button is rejected before the throttle, so it never updates lastAction and never
        // blocks the click that follows it.
        if (uiEvent.gameObject.name == "setting_01_btn01")
        {
            return false;
        }
		
		if (!canClick)
		{
			return false;
		}
		
		// Example: with an accepted click at 10.0 s, a click at 10.2 s gives 0.2 < 0.5 and is
		// dropped. lastAction stays 10.0, so the next click is accepted only at 10.5 s or later.
		if (Time.realtimeSinceStartup - lastAction < 0.5f)
		{
			return false;
		}
		
		lastAction = Time.realtimeSinceStartup;
		
       var handleAction = false;
        try
        {
            var actionName = uiEvent.gameObject.name;
            // Runs for every click that passes the filters, before the dispatch, and gets the
            // clicked object's name.
            Adunion4Unity.Instance.ShowBackAppAds(actionName);
            switch (actionName)
            {
                case "mainmenu_01_mission01":
                    // The mission button does nothing while either full-screen platform view is
                    // showing.
                    if (Platform.IsFullScreenIsShowing() || Platform.IsFullScreenSmallIsShowing())
                    {
                        break;
                    }
                    ChangeState("STATE_LEVEL");
                    break;
                case "mainmenu_01_btn01":
                    ChangeState("STATE_SETTING");
                    break;

                case "mainmenu_01_btn04":
                    Platform.MoreGames();
                    GameContext.Instance.setting_moregames = false;                
                    break;
                    
                case "mainmenu_01_btn06":
                    AdVedioCallBack.Instance.ShowContent();
                    break;

                case "pvp_name_inputframe01":
                    Submit(new NameInputTask("pvp_name_txt104"));
                    break;

                case "pvp_pvprefreshButton":
                    {
                        // Callback for the refresh request: it returns to the PVP page and then
                        // lets CheckReward show a weekly prize dialog on top if the response
                        // carries rewards.
                        Action<ShooterResponse> action = response =>
                        {
                            ChangeState("STATE_PVP");
                            // Check battle reward.
                            CheckReward(response);
                        };
                        // STATE_NET is given the pending RefreshUser request and the callback to
                        // run with its response.
                        ChangeState("STATE_NET", ShooterClientPool.Instance.RefreshUser(), action);
                        FlurryLogger.Instance.Refresh_Pressed();
                    }
                    break;

                // Energy.
                case "mainmenu_01_frame20":
                case "slyder_01_frame20":
                case "level_01_frame20":
                case "ready_01_frame20":
                case "special_01_frame20":
                case "weapon_01_frame20":
                case "pvp_01_frame20":
                    {
                        var itemInfo = ShooterData.Instance.GetEnergyInfo();
                        // The refill page opens only below the cap. For example, count 3 with
                        // count_limit 5 opens STATE_ENERGY, while 5 of 5 only shows the toast.
                        if (itemInfo.count < itemInfo.count_limit)
                        {
                            ChangeState("STATE_ENERGY");
                        }
                        else
                        {
                            UIToaster.Instance.Toast("Full Of Energy");
                        }
                    }
                    break;

                // Gold.
                case "mainmenu_01_frame21":
                case "slyder_01_frame21":
                case "level_01_frame21":
                case "ready_01_frame21":
                case "special_01_frame21":
                case "weapon_01_frame21":
                case "pvp_01_frame21":
                    ChangeState("STATE_GOLD");
                    break;

                // Cash.
                case "mainmenu_01_frame22":
                case "slyder_01_frame22":
                case "level_01_frame22":
                case "ready_01_frame22":
                case "special_01_frame22":
                case "weapon_01_frame22":
                case "pvp_01_frame22":
                    ChangeState("STATE_CASH");
                    break;

                case "mainmenu_01_btn02":
                    ChangeState("STATE_SLYDER");
                    break;
                case "mainmenu_01_btn10":
                    ChangeState("STATE_DAILYCHALLENGE");
                    break;

                case "mainmenu_01_btn11":
                    ChangeState("STATE_ACHIEVEMENT");
                    break;

                case "mainmenu_01_btn12":
                    ChangeState("STATE_DAILYREWARD");
                    break;
                // 零件收集
                case "mainmenu_01_btn13":
                    ChangeState("STATE_CARD");
                    break;

                case "mainmenu_01_btn03":
                    ChangeState("STATE_SHOP");
                    GameContext.Instance.setting_shop = false;
                    break;

                case "pvp_rename":
                    // Opens the rename cost dialog; the first callback is the confirm action and
                    // the second (BackState) is the cancel action.
                    ChangeState("STATE_NAME_COST", new TipsDialog.Message(string.Empty, string.Empty,
                        string.Empty, string.Empty, () =>
                        {
                            var nameText = GameObjectPool.Instance.FindComponent<UILabel>("pvp_name_txt105");
                            Action<ShooterResponse> action = response =>
                            {
                                ChangeState("STATE_PVP");
                            };
                            // Renaming costs 500 of item01, and this is checked before the name is
                            // validated. With fewer than 500, the code posts a NotEnough event for
                            // item01, which OnItemInfoEvent turns into STATE_CASH.
                            if (ShooterData.Instance.GetItemInfo("item01").count >= 500)
                            {
                                // The name must be non-empty and at most 20 characters; either
                                // failure shows a toast and leaves the dialog open.
                                if (nameText != null && string.IsNullOrEmpty(nameText.text))
                                {
                                    UIToaster.Instance.Toast("Name can not be null!");
                                    return;
                                }
                                if (nameText != null
                                    && nameText.text.Length > 20)
                                {
                                    UIToaster.Instance.Toast("Limited 20 characters(only A-Z,0-9)");
                                    return;
                                }
                                // The order matters: store the name locally, deduct the 500, close
                                // the dialog with BackState, then push STATE_NET with the server
                                // update, whose callback returns to PVP.
                                GameContext.Instance.player_name = nameText.text;
                                ShooterData.Instance.UpdateItemInfo("Use", "item01", -500, true, true);
                                BackState();
                                ChangeState("STATE_NET", ShooterClientPool.Instance.AddOrUpdateUser(nameText.text), action);
                                FlurryLogger.Instance.Change_name();
                                return;
                            }
                            var info = new ItemInfo();
                            info.price = "item01";
                            EventManager.Instance.Post(new ShooterData.ItemInfoEvent(info, ShooterData.ItemInfoEvent.Type.NotEnough));
                        }, () =>
                        {
                            BackState();
                        },
                        true));
                    break;

                case "pvp_pvpshopButton":
                    ChangeState("STATE_PVP_SHOP");
                    break;

                case "pvp_pvprewardButton":
                    ChangeState("STATE_PVP_PRIZE");
                    break;

                //--返回按钮--
                case "level_01_btn01":
                case "weapon_01_btn01":
                case "ready_01_btn01":
                case "special_01_btn01":
                case "setting_01_close01":
                case "dailychanllenge_01_close01":
                case "dailyreward_01_close01":
                case "achievenment_01_close01":
                case "shop_01_close01":
                case "slyder_01_btn01":
                case "card_01_close01":
                case "missiondialog_close01":
                case "pvp_01_btn01":
                case "pvpshop_01_close01":
                case "weeklyprize_01_close01":
                case "credit_dialog_close01":
                    BackState();
                    break;

                case "energy_01_close01":
                    BackState();
                    break;

                // Level page second panel.
                case "level_01_btn51":
                    Submit(new UIMissionGroupNext(true));
                    break;
                case "level_01_btn52":
                    Submit(new UIMissionGroupNext(false));
                    break;

                case "weapon_01_btn51":
                    Submit(new UIWeaponGoNext(true));
                    break;

                case "weapon_01_btn52":
                    Submit(new UIWeaponGoNext(false));
                    break;


                //--武器按钮--
                case "mainmenu_01_btn05":
                case "ready_01_btn05":
                case "ready_01_gunneed02":
                case "ready_01_gunneed03":
                    // Assumes the event is an NGUIClick whose obj is a WeaponInfo. Any other event
                    // type throws an InvalidCastException, which the outer catch logs.
                    ChangeState("STATE_WEAPON", (WeaponInfo)((NGUIClick)uiEvent).obj);
                    break;

                case "mainmenu_01_special_01":
                case "mainmenu_01_special_txt01":
                    ChangeState("STATE_SPECIALSALE", ShooterData.Instance.GetSpecialSaleWeapon());
                    break;

                //--战斗按钮--
                case "ready_01_start01":
                    var playingSceneParam =
                        ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
                    Submit(new UIStartMissionCheck(playingSceneParam));
                    break;

                //--切换武器--
                case "mainmenu_01_change01":
                case "ready_01_change01":
                    Submit(new UIWeaponSwap());
                    break;
                // Focus part camera.
                case "weapon_01_btn31current":
                case "weapon_01_btn31":
                    var list = GameObjectPool.Instance.FindComponent<WeaponGoList>("_UI");
                    // Parts can be focused only on an owned weapon; for other weapons the click
                    // has no effect.
                    if (!list.GetCurrent().isOwned)
                    {
                        break;
                    }
                    var weaponGo = list.gameObjects[list.currentIndex];
                    var cameraPoint = weaponGo.transform.Find("Weapon/Camera_All");
                    // The parent panel picks the camera point and the part id. Offsets grow with
                    // the panel: 51 gives zero, 52 Vector3.forward, 53 twice that and 54 three
                    // times, and any other parent returns to the whole-weapon view. The upgrade
                    // buttons below read currentPart.
                    switch (uiEvent.transform.parent.name)
                    {
                        case "weapon_01_panel51":
                            cameraPoint = weaponGo.transform.Find("Weapon/Camera_GongJi");
                            list.positionOffset = Vector3.zero;
                            list.eulerOffset = Vector3.zero;
                            list.currentPart = "PART_ATT";
                            break;

                        case "weapon_01_panel52":
                            cameraPoint = weaponGo.transform.Find("Weapon/Camera_BaoJi");
                            list.positionOffset = Vector3.forward;
                            list.eulerOffset = Vector3.forward;
                            list.currentPart = "PART_CRI";
                            break;

                        case "weapon_01_panel53":
                            cameraPoint = weaponGo.transform.Find("Weapon/Camera_Danjia");
                            list.positionOffset = Vector3.forward * 2;
                            list.eulerOffset = Vector3.forward * 2;
                            list.currentPart = "PART_RLD";
                            break;

                        case "weapon_01_panel54":
                            cameraPoint = weaponGo.transform.Find("Weapon/Camera_Jingzhun");
                            list.positionOffset = Vector3.forward*3;
                            list.eulerOffset = Vector3.forward*3;
                            list.currentPart = "PART_ACC";
                            break;

                        default:
                            cameraPoint = weaponGo.transform.Find("Weapon/Camera_All");
                            list.positionOffset = Vector3.zero;
                            list.eulerOffset = Vector3.zero;
                            list.currentPart = string.Empty;
                            break;
                    }
                    // Moves the list camera to the chosen point over 0.5 seconds; UpdateInfo then
                    // refreshes the list's display for the new part.
                    Submit(new GotoTask(list.goCamera.transform, cameraPoint, 0.5f));

                    list.UpdateInfo();
                    break;
                // Upgrade.
                case "weapon_01_btn10":
                    var upgradeList = GameObjectPool.Instance.FindComponent<WeaponGoList>("_UI");
                    var upgradeWeapon = upgradeList.GetCurrent();
                    // Upgrades the current weapon's part that the focus buttons last stored in
                    // currentPart, which is an empty string after the default case.
                    SingletonScript<WeaponAssembler>.Instance.UpdateWeapon(upgradeWeapon, upgradeList.currentPart);
                    upgradeList.UpdateInfo();
                    break;
                // Option Upgrade.
                case "weapon_01_btn10option":
                    var optionList = GameObjectPool.Instance.FindComponent<WeaponGoList>("_UI");
                    var optionWeapon = optionList.GetCurrent();
                    SingletonScript<WeaponAssembler>.Instance.UpdateWeaponOption(optionWeapon, optionList.currentPart);
                    optionList.UpdateInfo();
                    break;


                // Reset weapon.
                case "weapon_01_btn11":
                    // DeliveryNow runs on the assembler before the current weapon is reset in the
                    // list.
                    SingletonScript<WeaponAssembler>.Instance.DeliveryNow();
                    var resetList = GameObjectPool.Instance.FindComponent<WeaponGoList>("_UI");
                    resetList.Reset(resetList.GetCurrent());
                    break;
                case "quitgame_01_btn01":
                    BackState();
                    break;

                case "quitgame_01_btn02":
                    Platform.MoreGames();
                    BackState();
                    break;

                case "quitgame_01_btn03":
                    // Quit sequence: the black overlay is enabled and tweened, and only when the
                    // tween finishes are unused assets unloaded, a garbage collection forced and
                    // the application quit.
                    var black = GameObjectPool.Instance.Find("black");
                    black.GetComponent<UISprite>().enabled = true;
                    black.SetActiveRecursively(true);
                    UIHelper.Begin(black.GetComponent<TweenAlpha>(), 1, 0, 0.15f, UITweener.Style.Once, delegate
                    {
                        Resources.UnloadUnusedAssets();
                        System.GC.Collect();
                        Application.Quit();
                    });
                    break;

                // Quests Page.
                case "mainmenu_01_quest01":
                case "mainmenu_01_btn14":
                    GameContext.Instance.setting_quest = false;
                    GameContext.Instance.newquest = false;
                    // Removes only the instantiated children of the quest button (names containing
                    // Unity's "(Clone)" suffix) and keeps the original children. Errors here are
                    // ignored so that Platform.ShowQuests still runs.
                    try
                    {
                        FlurryLogger.Instance.Ques_Open();
                        var mainMenu01Quest01 = GameObjectPool.Instance.Find("mainmenu_01_quest01");
                        for (var i = mainMenu01Quest01.transform.childCount - 1; i >= 0; i--)
                        {
                            var child = mainMenu01Quest01.transform.GetChild(i);
                            if (child.name.Contains("(Clone)")) {
                                UnityEngine.Object.Destroy(child.gameObject);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    Platform.ShowQuests();
                    break;

                // For Special panel.
                case "special_01_btnassualt":
                    ShopState.ShowChest(ShopState.ShopTab.Assaults);
                    break;

                case "special_01_btnsniper":
                    ShopState.ShowChest(ShopState.ShopTab.Snipers);
                    break;

                case "special_01_btnchest":
                    ShopState.ShowChest(ShopState.ShopTab.Chests);
                    break;

                case "special_01_btnshop":
					ShopState.ShowChest(ShopState.ShopTab.Packages);
                    break;

                case "chestreward1_dialog_btn01":
                    // The chest reward dialog returns to the PVP shop when the PVP panel is
                    // active, and to the normal shop otherwise.
                    if (GameObjectPool.Instance.Find("pvppanel").active)
                    {
                        ChangeState("STATE_PVP_SHOP");
                    }
                    else
                    {
                       ChangeState("STATE_SHOP");
                    }
                    break;

                case "chestreward5_dialog_btn01":
                    ChangeState("STATE_SHOP");
                    break;
                case "setting_01_add01":
                    // Raises the control setting in 0.1 steps, capped at 1; for example 0.95 + 0.1
                    // = 1.05 becomes 1. The settings adapter is then reset to show the new value.
                    GameContext.Instance.setting_controll = Mathf.Min(1, GameContext.Instance.setting_controll + 0.1f);
                    GameObjectPool.Instance.FindComponent<SettingAdapter>("Settings").Reset();
                    break;
                case "setting_01_add02":
                    // Lowers the setting in 0.1 steps, floored at 0; for example 0.05 - 0.1
                    // becomes 0.
                    GameContext.Instance.setting_controll = Mathf.Max(0, GameContext.Instance.setting_controll - 0.1f);
                    GameObjectPool.Instance.FindComponent<SettingAdapter>("Settings").Reset();
                    break;

            }
        }
        catch (Exception e)
        {
            Log.E(e);
        }
        // handleAction is not changed after it is set to false, so every handled click also
        // returns false.
        return handleAction;
    }

    /// <summary>
    /// Shows the weekly prize dialog only when the response is non-null, HasRewards is set and
    /// Rewards is present; otherwise it does nothing.
    /// </summary>
    public static void CheckReward(ShooterResponse response)
    {
        if (response != null && response.HasRewards && response.Rewards != null)
        {
            // Show.
            ShooterUIManager.Instance.currentState.IsAvailable = true;
            // The adapter gets its list of rewards before the dialog opens, and Reset refreshes
            // its display.
            GameObjectPool.Instance.FindComponent<PvpRewardedAdapter>("PvpRewardedAdapter").Items =
                response.Rewards.RewardList.ToList();
            GameObjectPool.Instance.FindComponent<PvpRewardedAdapter>("PvpRewardedAdapter").Reset();

            // RewardRank is shown one-based, so a RewardRank of 0 displays "#1". [00ff00]…[-] is
            // NGUI colour markup.
            ShooterUIManager.Instance.Next("STATE_PVP_REWARDED", new TipsDialog.Message(string.Empty,
                        string.Format("Weekly Prize Winner\n[00ff00]Rank:  #{0}[-]", response.RewardRank + 1), string.Empty,
                        "COLLECT", () =>
                        {
                            for (int i = 0; i < response.Rewards.RewardList.Count; i++)
                            {
                                var reward = response.Rewards.RewardList[i];
                                // Medal and score entries are skipped in the local inventory;
                                // every other reward is added with reason "Reward".
                                switch (reward.ItemId)
                                {
                                    case "medal":
                                    case "score":
                                        continue;
                                }

                                ShooterData.Instance.UpdateItemInfo("Reward",reward.ItemId, reward.ItemCount, true, false);
                            }
                            Action<ShooterResponse> action = rewardedResponse =>
                            {
                                ShooterUIManager.Instance.Next("STATE_PVP");
                            };
                            // After granting the rewards locally, the Rewarded request is sent
                            // through STATE_NET, and its callback returns to the PVP page.
                            ShooterUIManager.Instance.Next("STATE_NET", ShooterClientPool.Instance.Rewarded(), action);
                        }, null, false));
        }
    }

    /// <summary>
    /// Only calls the base implementation.
    /// </summary>
    public override void BackState()
    {
            base.BackState();
    }
}
