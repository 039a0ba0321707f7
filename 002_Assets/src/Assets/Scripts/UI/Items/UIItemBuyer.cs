/*
 * Shows one configured item's name, owned count, price, icon and price-unit icon, and binds a buy
 * button that buys a single unit. Start registers for item-change events and refreshes once, and
 * OnDestroy unregisters. Later, only events for this item refresh the view again. An empty itemId
 * skips registration and display entirely.
 */
using UnityEngine;
using Jalrinor.Events;
using Jalrinor.Excel;

public class UIItemBuyer : MonoBehaviour {
	[System.Serializable]
	public class ItemView {
		public UISprite		icon;				// icon
		public UILabel		name;				// 名称
		public UILabel		count;				// 拥有对应道具的数量
		public UISprite		priceIcon;			// 价格单位图标
		public UILabel		price;				// 价格数量
		public NGUIClick	buy;				// 购买按钮
	}

	public string	itemId;						// 指定道具的id
	public ItemView	itemView;					// itemView

	void Start() {
		if (!string.IsNullOrEmpty(itemId)) {
			EventManager.Instance.Register<ItemInfo>(OnItemChange); // 监听道具信息发生变更
			Refresh();
		}
	}

	void OnDestroy() {
		if (!string.IsNullOrEmpty(itemId)) {
            EventManager.Instance.Unregister<ItemInfo>(OnItemChange);
		}
	}

	void Refresh() {
        ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(itemId);

        if (itemInfo != null) {

			// 显示道具名称
			if (itemView.name != null) {
                itemView.name.text = itemInfo.name.ToString();
			}

            // 显示拥有道具的数量
			if (itemView.count != null) {
                itemView.count.text = itemInfo.count.ToString();
			}

            // 显示道具价格
            if (itemView.price != null) {
                itemView.price.text = itemInfo.price_count.ToString();
			}

            // 显示道具icon
            NGUIRes.SetIcon(itemView.icon, itemInfo.icon);

			// 显示道具价格单位icon
			if (itemView.priceIcon != null) {
                // The item's price field holds another item's id, and that item's icon is shown as
                // the price currency.
                ItemInfo priceInfo = ShooterData.Instance.GetItemInfo(itemInfo.price);
                NGUIRes.SetIcon(itemView.priceIcon, priceInfo.icon);
			}
			
            // 绑定购买按钮
            if (itemView.buy != null) {
                // Listeners are cleared before adding, so repeated refreshes leave one handler
                // rather than stacking purchases per click.
                itemView.buy.ClearListener();
                itemView.buy.onClick += OnItemBuy;
            }
        }
    }

    private void OnItemBuy(GameObject go, object obj) {
        ShooterData.Instance.BuyItemInfo(itemId, 1);
    }

	// 接收道具信息发生变更的回调
	void OnItemChange(ItemInfo itemInfo) {
		// Every item change reaches each buyer, so the id check limits refreshes to the matching
		// item.
		if (!string.IsNullOrEmpty(itemId) && itemId.Equals(itemInfo.ID)) {
			Refresh();
		}
	}
}
