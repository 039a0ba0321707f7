/*
 * Fills each weapon row from its WeaponInfo, looks up the price and currency icon in the item
 * tables under the same ID, and opens the weapon screen for that weapon on click.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.UI;

/// <summary>
/// 商店的步枪/狙击枪页: 武器的图标, 名称, 威力, 价格; 点击打开武器界面.
/// </summary>
public class ShopWeaponAdapter : AbsListAdapter<WeaponInfo>
{
	public override void ResetView(int index, GameObject view)
	{
		WeaponInfo weaponInfo = GetItem(index);
		NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "special_item_weaponbag01"), weaponInfo.icon_id, true);
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "special_item_nubA1"), weaponInfo.name);
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "special_item_nub12"), "Power: " + weaponInfo.power);
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "special_item_nub11"), ShooterData.Instance.GetItemInfo(weaponInfo.ID).price_count.ToString());
		NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "special_item_money02"), ShooterData.Instance.GetCostItemInfo(weaponInfo.ID).icon, true);
		// The owned marker is shown only for owned weapons.
		GetViewComponent<UIWidget>(view, "special_item_own").enabled = weaponInfo.isOwned;
		NGUIClick btn = GetViewComponent<NGUIClick>(view, "special_item_btn10");
		// Rows are reused, so the previous listener is cleared before this weapon is bound.
		btn.ClearListener();
		btn.obj = weaponInfo;
		btn.onClick += OnWeaponClick;
	}

	void OnWeaponClick(GameObject go, object obj)
	{
		SingletonScript<ShooterUIManager>.Instance.Next("STATE_WEAPON", (WeaponInfo)obj);
	}
}
