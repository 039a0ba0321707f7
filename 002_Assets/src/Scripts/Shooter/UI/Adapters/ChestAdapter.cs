/*
 * Lists every item whose ID starts with "chest" and wires each row's open-one and open-five
 * buttons. Open shows a confirm dialog priced at price_count × count. Confirming buys through
 * ShooterData, fills the matching ChestRewardAdapter with the drawn rewards and shows the reward
 * state; cancelling returns to the shop.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.UI;

/// <summary>
/// 商店的宝箱页(ID以chest开头的道具): 开1个或5个, 确认付款后按宝箱ID抽奖并显示开出的奖励.
/// </summary>
public class ChestAdapter : AbsListAdapter<ItemInfo>
{
	public override void Reset()
	{
		Items = ShooterData.Instance.SelectAll<ItemInfo>().FindAll(item => item.ID.StartsWith("chest"));
		base.Reset();
	}

	public override void ResetView(int index, GameObject view)
	{
		ItemInfo chest = GetItem(index);
		NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "chest_item_icon"), chest.icon, true);
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "chest_item_name"), chest.name);
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "chest_item_price1"), chest.price_count.ToString());
		// Five chests cost five times the single price; for example, 100 gives 500.
		NGUIRes.SetText(GetViewComponent<UILabel>(view, "chest_item_price5"), (chest.price_count * 5).ToString());
		SetButton(GetViewComponent<NGUIClick>(view, "chest_item_btn01"), chest, OnOpen1Click);
		SetButton(GetViewComponent<NGUIClick>(view, "chest_item_btn05"), chest, OnOpen5Click);
	}

	void SetButton(NGUIClick btn, ItemInfo chest, System.Action<GameObject, object> onClick)
	{
		// Row views are reused, so old listeners are cleared before the new one is added.
		btn.ClearListener();
		btn.obj = chest;
		btn.onClick += onClick;
	}

	void OnOpen1Click(GameObject go, object obj)
	{
		Open((ItemInfo)obj, 1);
	}

	void OnOpen5Click(GameObject go, object obj)
	{
		Open((ItemInfo)obj, 5);
	}

	void Open(ItemInfo chest, int count)
	{
		ShooterUIManager manager = SingletonScript<ShooterUIManager>.Instance;
		// State names carry the count, for example "STATE_CHEST_OPEN5".
		manager.Next("STATE_CHEST_OPEN" + count, new TipsDialog.Message(chest.icon, chest.name, chest.tips, (chest.price_count * count).ToString(),
			ShooterData.Instance.GetCostItemInfo(chest.ID).icon, delegate {
				ShooterData.Instance.BuyItemInfo(chest, count, delegate(ItemInfo info) {
					// The reward adapter for the same count is found by name, for example
					// "ChestRewardAdapter5".
					ChestRewardAdapter adapter = GameObjectPool.Instance.FindComponent<ChestRewardAdapter>("ChestRewardAdapter" + count);
					adapter.Items = ShooterData.Instance.Reward(chest.ID, count, true);
					adapter.Reset();
					manager.Next("STATE_CHEST_REWARD" + count);
				});
			}, delegate {
				manager.Next("STATE_SHOP");
			}));
	}
}
