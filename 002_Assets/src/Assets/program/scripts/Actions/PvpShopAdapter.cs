/*
 * Lists PvP shop items from server responses and buys one through a consume request when its
 * button is tapped. Reset(response) refills the list for the matching codes, and ResetView binds
 * each row's button to OnBuyClick. OnBuyClick moves to STATE_NET with the request. Last handles
 * the answer: on success it shows the item in the chest-reward panel and adds it to local
 * inventory, otherwise it shows a toast.
 */
using UnityEngine;
using Jalrinor.UI;

using Google.ProtocolBuffers;

using com.veltevia.gameserver.shooter;
using Jalrinor.Cs;
using Jalrinor.Excel;
using System.Collections.Generic;
using System.Linq;

public class PvpShopAdapter : AbsListAdapter<ShooterResponse.Types.ShopItem> {

	void Start(){
		ShooterClientPool.Instance.onRecv += OnRecv;
	}
	
	void OnDestroy(){
		ShooterClientPool.Instance.onRecv -= OnRecv;
	}
	
	public void Reset(ShooterResponse response){
		if (response == null) {
			return;
		}
		if (response.Code == 770 || response.Code == ShooterClientPool.ADD_OR_UPDATE_USER || response.Code == ShooterClientPool.REFRESH_USER || response.Code == ShooterClientPool.FIGHT) {
			Items = response.ShopItems.ShopItemList.ToList(); Reset();
		} else if (response.Code == ShooterClientPool.CONSUME) {
		}
	}
	
	public override void ResetView (int index, GameObject view){
		var item = GetItem(index);
		if (item != null) {
			NGUIRes.SetText (GetViewComponent<UILabel> (view, "pvpshop_01_gunname02"), "x"+ item.ItemCount);
			NGUIRes.SetText (GetViewComponent<UILabel> (view, "pvpshop_01_gunname01"), item.ItemTitle);
			NGUIRes.SetIcon(GetViewComponent<UISprite> (view, "pvpshop_01_gunimage01"), item.ItemIcon, true);
			NGUIRes.SetText (GetViewComponent<UILabel> (view, "pvpshop_01_nub11"), item.PriceCount.ToString());
			var btn = GetViewComponent<NGUIClick> (view, "pvpshop_01_btn10");
			// Listeners are cleared first, so redrawing a reused view does not stack buy handlers.
			btn.ClearListener ();
			if (item.IsConsumables) {
				btn.obj = item;
				btn.onClick += OnBuyClick;
			} else {
				var itemInfo = ShooterData.Instance.GetItemInfo(item.ItemId);
				if(itemInfo != null && itemInfo.count >= 1){
					btn.obj = item;
					btn.onClick += OnBuyClick;
				}else{
					btn.obj = item;
					btn.onClick += OnBuyClick;
				}
			}
		}
	}

	private void OnBuyClick(GameObject go, object obj){
		var item = (ShooterResponse.Types.ShopItem)obj;
		// Click time, used to keep the network state on screen for a moment when the answer comes
		// back quickly.
		var time = Time.time;
		System.Action<ShooterResponse> callback = response=>{
			// An answer that arrives more than one second after the click is handled at once; a
			// faster one waits another 0.3 s. Example: an answer at 0.4 s is handled at about 0.7
			// s.
			if(Time.time - time > 1){
				Last(item, response);
			}else{
				SingletonScript<Handler>.Instance.HandleDelay((msg)=>{
					Last(item, response);
				}, 0.3f);
			}
		};
		SingletonScript<ShooterUIManager>.Instance.Next ("STATE_NET", ShooterClientPool.Instance.Consume (item.ItemId), callback);
	}

	void Last(ShooterResponse.Types.ShopItem item, ShooterResponse response){
		// A null response returns here, before the network state is left.
		if(response == null){
			return;
		}
		// The network state is left before the result is shown.
		SingletonScript<ShooterUIManager>.Instance.Last ();
		if (response.Consume != null && response.Consume.Done) {
			var info = ShooterData.Instance.GetItemInfo(item.ItemId);
			RewardInfo reward = new RewardInfo();
			reward.ItemInfo_ID = item.ItemId;
			reward.rewardCount = item.ItemCount;
			// The bought item and its count are shown as a single entry in the chest reward panel.
			var chestReward = GameObjectPool.Instance.FindComponent<ChestRewardAdapter>("ChestRewardAdapter1");
			chestReward.Items = new List<RewardInfo>() {reward};
			chestReward.Reset();
			SingletonScript<ShooterUIManager>.Instance.currentState.IsAvailable = true;
			SingletonScript<ShooterUIManager>.Instance.Next ("STATE_CHEST_REWARD1");
			
			// Local inventory is updated with the bought count after the reward state is entered.
			ShooterData.Instance.UpdateItemInfo("Buy", info, item.ItemCount, true, true);

			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.PVP_Shop_Consume(item.ItemId);
		} else {
			SingletonScript<UIToaster>.Instance.Toast("Medal not enough");
		}
	}
	
	private void OnRecv(ShooterResponse response){
		Reset (response);
	}
}
