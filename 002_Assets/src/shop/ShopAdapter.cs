/*
 * Fills the shop list from ShooterData's shop items when the component starts, and binds each row
 * to its item. ResetView switches a row between an owned layout and a purchasable one whose buy
 * button leads to OnBuyClick. A successful purchase grants the item's rewards, loads its display
 * rewards into ChestRewardAdapter5 and moves the UI to STATE_CHEST_REWARD5.
 */
using Dev;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.UI;

public class ShopAdapter : AbsListAdapter<Jalrinor.Excel.ItemInfo>
{
	void Start()
	{
		Items = ShooterData.Instance.GetShopItemInfo ();
	}

	public override void ResetView(int index, GameObject view)
	{
		Jalrinor.Excel.ItemInfo item = this.GetItem (index);
		NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "special_item_weaponbag01"), item.icon, true);
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "special_item_nubA1"), item.name);
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "special_item_nub12"), item.tips);
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "special_item_nub11"), item.price_count.ToString());
		NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "special_item_money02"), ShooterData.Instance.GetCostItemInfo (item.ID).icon, true);
		// Any count of one or more counts as owned. The row then hides the price, currency icon
		// and buy button, and shows btn11 and the own marker.
		if (item.count >= 1) {
			GetViewComponent<UIWidget>(view, "special_item_nub11").enabled = false;
			GetViewComponent<UIWidget>(view, "special_item_money02").enabled = false;
			GetViewComponent<UIWidget>(view, "special_item_btn10").enabled = false;
			GetViewComponent<UIWidget>(view, "special_item_btn11").enabled = true;
			GetViewComponent<UIWidget>(view, "special_item_own").enabled = true;
		} else {
			GetViewComponent<UIWidget>(view, "special_item_nub11").enabled = true;
			GetViewComponent<UIWidget>(view, "special_item_money02").enabled = true;
			GetViewComponent<UIWidget>(view, "special_item_btn10").enabled = true;
			GetViewComponent<UIWidget>(view, "special_item_btn11").enabled = false;
			GetViewComponent<UIWidget>(view, "special_item_own").enabled = false;
			NGUIClick btn1 = GetViewComponent<NGUIClick>(view, "special_item_btn10");
			// Rows are reused, so old listeners are cleared first; otherwise handlers from earlier
			// bindings would stack on the button.
			btn1.ClearListener ();
			// The item rides on the button, so OnBuyClick receives it back as obj.
			btn1.obj = item;
			btn1.onClick += OnBuyClick;
		}
    }

	void OnBuyClick(GameObject go, object obj) {

		Jalrinor.Excel.ItemInfo item = (Jalrinor.Excel.ItemInfo)obj;
		ShooterData.Instance.BuyItemInfo(item, 1,
			info => {
			List<RewardInfo> rewards = ShooterData.Instance.GetRewardInfos(item.ID);
			// Each reward that is a weapon not yet owned adds one to st_weapon_owned. This check
			// runs before Reward is called.
			for (int i = 0; i<rewards.Count; ++i) {
				WeaponInfo weapon = ShooterData.Instance.GetWeaponInfo(rewards[i].ItemInfo_ID);
				if (weapon != null && ! weapon.isOwned) {
					Jalrinor.Cs.Singleton<GameContext>.Instance.st_weapon_owned ++;
				}
			}
			ShooterData.Instance.Reward(item.ID, 1, true);
			List<RewardInfo> displayRewards = ShooterData.Instance.GetRewardInfos(item.ID + "_display");
			// The display entries, keyed by the item ID plus "_display", show their minimum as the
			// reward count.
			for (int i = 0; i<displayRewards.Count; ++i) {
				RewardInfo reward = displayRewards[i];
				reward.rewardCount = reward.min;
			}
			ChestRewardAdapter adapter = GameObjectPool.Instance.FindComponent<ChestRewardAdapter>("ChestRewardAdapter5");
			adapter.Items = displayRewards;
			adapter.Reset();
			SingletonScript<ShooterUIManager>.Instance.currentState.IsAvailable = true;
			SingletonScript<ShooterUIManager>.Instance.Next("STATE_CHEST_REWARD5");
			SingletonScript<UIToaster>.Instance.Toast("Purchase Succeeded");
			Singleton<FlurryLogger>.Instance.Buy_Package(item.ID, Singleton<GameContext>.Instance.st_install_day, Singleton<GameContext>.Instance.st_mission_max);
		},
		null);
		// Runs right after BuyItemInfo returns and rebinds the rows.
		Reset ();
    }

}
