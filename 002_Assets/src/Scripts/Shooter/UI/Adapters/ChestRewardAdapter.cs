/*
 * Fills each reward row with the icon and name of the item looked up by ItemInfo_ID, and shows its
 * count as, for example, "x3".
 */
using UnityEngine;
using Jalrinor.Excel;
using Jalrinor.UI;

/// <summary>
/// 宝箱/礼包开出的奖励: 道具图标, 名称, 数量(rewardCount).
/// </summary>
public class ChestRewardAdapter : AbsListAdapter<RewardInfo>
{
	public override void ResetView(int index, GameObject view)
	{
		RewardInfo reward = GetItem(index);
		ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(reward.ItemInfo_ID);
		NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "chestreward_icon"), itemInfo.icon, true);
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "chestreward_name"), itemInfo.name);
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "chestreward_count"), "x" + reward.rewardCount);
	}
}
