/*
 * Drives a lottery wheel with three modes: a free daily spin, a spin paid for with another item,
 * and a spin that uses one of each of four collection items. UpdateInfo reloads the roll items
 * from ShooterData and repaints counts, the price, and the white or grey look of each button. Each
 * button handler checks or pays its cost, dims the screen and calls Roll. Roll picks and grants a
 * weighted reward, spins the UISlyder to that slot and, when the spin ends, restores the screen
 * and opens the reward dialog. A free-roll timer event triggers a delayed refresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Events;
using Jalrinor.Excel;
using Jalrinor.Tasks;

public class SlyderAdapter : MonoBehaviour
{
	[Serializable]
	public class RewardView
	{
		public UISprite icon;

		public UILabel label;
	}

	[Serializable]
	public class CollectionRollView
	{
		public UISprite icon;

		public UILabel label;
	}

	public UISprite payIcon;

	public UILabel payLabel;

	public UILabel freeLabel;

	public UILabel freeTime;

	public UILabel freePlay;

	public UILabel collectionPlay;

	/// <summary>
	/// UpdateInfo indexes this list and the collection roll list at 0 to 3, so each must hold at
	/// least four entries.
	/// </summary>
	public List<CollectionRollView> collectionRollViews;

	public List<RewardView> rewardViews;

	public NGUIClick payRollBtn;

	public NGUIClick freeRollBtn;

	public NGUIClick collectionRollBtn;

	private ItemInfo freeRoll;

	private ItemInfo payRoll;

	private ItemInfo payRollPrice;

	private List<ItemInfo> collectionRoll;

	/// <summary>
	/// Set when a spin starts and cleared in OnFinish.
	/// </summary>
	public bool isRunning;

	private TimeSpan ts;

	private void Start()
	{
		EventManager.Instance.Register<BgTimer.BgTimerItem>(OnFreeRoll);
		UpdateInfo();
		payRollBtn.onClick += OnPayRoll;
		freeRollBtn.onClick += OnFreeRoll;
		collectionRollBtn.onClick += OnCollectionRoll;
		// The wheel's reward slots always show the "RewardKey_03" table, which is also the table
		// paid spins draw from. The loop runs over the table's rows, so rewardViews needs at least
		// that many entries.
		List<RewardInfo> rewardInfos = ShooterData.Instance.GetRewardInfos("RewardKey_03");
		for (int i = 0; i < rewardInfos.Count; i++)
		{
			UpdateReward(rewardViews[i], rewardInfos[i]);
		}
	}

	private void Update()
	{
		if (SingletonScript<FreeRollManager>.Instance.item != null && SingletonScript<FreeRollManager>.Instance.item.session.Equals("FREE_ROLL"))
		{
			ts = SingletonScript<FreeRollManager>.Instance.item.time - DateTime.UtcNow;
			// Rebuilding from hours, minutes and seconds drops whole days and fractions of a
			// second, so 1 day 2:03:04.5 left shows as 02:03:04.
			ts = new TimeSpan(ts.Hours, ts.Minutes, ts.Seconds);
			freeTime.text = ts.ToString();
		}
		else
		{
			freeTime.text = null;
		}
	}

	private void OnDestroy()
	{
		EventManager.Instance.Unregister<BgTimer.BgTimerItem>(OnFreeRoll);
	}

	private bool IsFreeRollAvailable()
	{
		if (freeRoll != null)
		{
			return freeRoll.count >= 1;
		}
		return false;
	}

	private bool IsCollectionRollAvailable()
	{
		if (collectionRoll != null)
		{
			return collectionRoll[0].count >= 1 && collectionRoll[1].count >= 1 && collectionRoll[2].count >= 1 && collectionRoll[3].count >= 1;
		}
		return false;
	}

	/// <summary>
	/// Timer-event overload. Only the "FREE_ROLL" session matters, and the refresh runs half a
	/// second later rather than at once.
	/// </summary>
	private void OnFreeRoll(BgTimer.BgTimerItem bgTimerItem)
	{
		if ("FREE_ROLL".Equals(bgTimerItem.session))
		{
			SingletonScript<Handler>.Instance.HandleDelay(delegate
			{
				UpdateInfo();
			}, 0.5f);
		}
	}

	public void UpdateInfo()
	{
		freeRoll = ShooterData.Instance.GetFreeRoll();
		payRoll = ShooterData.Instance.GetGoldRoll();
		// The gold roll's price field is itself an item ID, looked up here for its icon.
		payRollPrice = ShooterData.Instance.GetItemInfo(payRoll.price);
		collectionRoll = ShooterData.Instance.GetCollectionRoll();
		NGUIRes.SetIcon(payIcon, payRollPrice.icon);
		NGUIRes.SetText(payLabel, payRoll.price_count.ToString());
		freeLabel.text = $"Free Daily Spin x{freeRoll.count}";
		UpdateCollectionRoll(collectionRollViews[0], collectionRoll[0], 1);
		UpdateCollectionRoll(collectionRollViews[1], collectionRoll[1], 1);
		UpdateCollectionRoll(collectionRollViews[2], collectionRoll[2], 1);
		UpdateCollectionRoll(collectionRollViews[3], collectionRoll[3], 1);
		if (IsFreeRollAvailable())
		{
			freePlay.GetComponent<TweenScale>().enabled = true;
			freePlay.color = Color.white;
			freeRollBtn.GetComponent<UISprite>().color = Color.white;
		}
		else
		{
			freePlay.GetComponent<TweenScale>().enabled = false;
			freePlay.color = Color.gray;
			freeRollBtn.GetComponent<UISprite>().color = Color.gray;
		}
		if (IsCollectionRollAvailable())
		{
			collectionPlay.GetComponent<TweenScale>().enabled = true;
			collectionPlay.color = Color.white;
			collectionRollBtn.GetComponent<UISprite>().color = Color.white;
		}
		else
		{
			collectionPlay.GetComponent<TweenScale>().enabled = false;
			collectionPlay.color = Color.gray;
			collectionRollBtn.GetComponent<UISprite>().color = Color.gray;
		}
	}

	private void UpdateCollectionRoll(CollectionRollView collectionRollView, ItemInfo itemInfo, int cost)
	{
		NGUIRes.SetIcon(collectionRollView.icon, itemInfo.icon);
		// Shows held over needed, for example "0/1", in red while the holding is below the cost.
		NGUIRes.SetText(collectionRollView.label, itemInfo.count + "/" + cost);
		NGUIRes.SetColor(collectionRollView.label, cost > itemInfo.count ? Color.red : Color.white);
	}

	private void UpdateReward(RewardView rewardView, RewardInfo rewardInfo)
	{
		ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(rewardInfo.ItemInfo_ID);
		NGUIRes.SetIcon(rewardView.icon, itemInfo.icon);
		NGUIRes.SetText(rewardView.label, rewardInfo.name);
	}

	private void OnPayRoll(GameObject go, object obj)
	{
		// The spin happens only in the success callback, so a failed purchase leaves the wheel
		// untouched.
		ShooterData.Instance.BuyItemInfo(payRoll, 1, delegate
		{
			UpdateInfo();
			OnStart();
			Roll("RewardKey_03");
			Singleton<FlurryLogger>.Instance.Lottery("Lottery Pay");
		}, null);
	}

	private void OnFreeRoll(GameObject go, object obj)
	{
		// On the last remaining free spin, the free-roll manager's Trigger is called. The count is
		// lowered through UpdateItemInfo with -1 only after the spin has started; OnFinish
		// refreshes the labels again once the wheel stops.
		if (freeRoll.count > 0)
		{
			if (freeRoll.count == 1)
			{
				SingletonScript<FreeRollManager>.Instance.Trigger();
			}
			UpdateInfo();
			OnStart();
			Roll("RewardKey_04");
			ShooterData.Instance.UpdateItemInfo("Lottery", freeRoll, -1, logFlurry: true, toChange: true);
			Singleton<FlurryLogger>.Instance.Lottery("Lottery Free");
		}
	}

	private void OnCollectionRoll(GameObject go, object obj)
	{
		// The counts are lowered on the ItemInfo objects themselves. Each object is then passed to
		// UpdateItemInfo with a change of 0.
		if (collectionRoll[0].count >= 1 && collectionRoll[1].count >= 1 && collectionRoll[2].count >= 1 && collectionRoll[3].count >= 1)
		{
			collectionRoll[0].count--;
			collectionRoll[1].count--;
			collectionRoll[2].count--;
			collectionRoll[3].count--;
			ShooterData.Instance.UpdateItemInfo("Lottery", collectionRoll[0], 0, logFlurry: true, toChange: true);
			ShooterData.Instance.UpdateItemInfo("Lottery", collectionRoll[1], 0, logFlurry: true, toChange: true);
			ShooterData.Instance.UpdateItemInfo("Lottery", collectionRoll[2], 0, logFlurry: true, toChange: true);
			ShooterData.Instance.UpdateItemInfo("Lottery", collectionRoll[3], 0, logFlurry: true, toChange: true);
			UpdateInfo();
			OnStart();
			Roll("RewardKey_05");
			Singleton<FlurryLogger>.Instance.Lottery("Lottery Collection");
		}
	}

	private void OnStart()
	{
		// Shows the "slyder_black" overlay for the spin; OnFinish hides it.
		GameObjectPool.Instance.Find("slyder_black").SetActiveRecursively(true);
	}

	private void OnFinish()
	{
		SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_lottery");
		isRunning = false;
		GameObjectPool.Instance.Find("slyder_black").SetActiveRecursively(false);
		UpdateInfo();
	}

	private void Roll(string rewardKey)
	{
		SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_lottery");
		isRunning = true;
		RewardInfo rewardInfo = null;
		// The reward is chosen and granted before the animation starts. Goto only spins to the
		// chosen slot and calls back when done.
		int idx = Random(rewardKey, out rewardInfo);
		GameObjectPool.Instance.FindComponent<UISlyder>("UISlyder").Goto(idx, delegate
		{
			OnFinish();
			SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_levelup1");
			ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(rewardInfo.ItemInfo_ID);
			// Pressing COLLECT and closing the dialog do the same thing: show the "+amount"
			// balloon at the reward button and return to the previous UI state.
			SingletonScript<ShooterUIManager>.Instance.Next("STATE_REWARD", new TipsDialog.Message(string.Empty, "Lottery Reward", "+" + rewardInfo.min, "COLLECT", itemInfo.icon, delegate
			{
				SingletonScript<UIBallon>.Instance.Show(GameObjectPool.Instance.FindComponent<UIAnchor>("reward_dialog_btn01"), itemInfo.icon, "+" + rewardInfo.min, new Vector2(0f, 0.1f), new Vector2(0f, 0f), 0.75f);
				SingletonScript<ShooterUIManager>.Instance.Last();
			}, delegate
			{
				SingletonScript<UIBallon>.Instance.Show(GameObjectPool.Instance.FindComponent<UIAnchor>("reward_dialog_btn01"), itemInfo.icon, "+" + rewardInfo.min, new Vector2(0f, 0.1f), new Vector2(0f, 0f), 0.75f);
				SingletonScript<ShooterUIManager>.Instance.Last();
			}));
		});
		Singleton<GameContext>.Instance.st_lottery_spin++;
	}

	/// <summary>
	/// Weighted pick from the table named by rewardKey; the sample field of the first row sets the
	/// mode. A positive sample draws that many times with replacement, scanning rows from the
	/// first. A negative sample draws its absolute value times without replacement, scanning from
	/// the last row and removing each hit from the list and from the remaining weight. A sample of
	/// 0 draws nothing. Every pick is granted its min amount, and the returned index and rewardInfo
	/// are those of the last pick.
	/// </summary>
	private int Random(string rewardKey, out RewardInfo rewardInfo)
	{
		int result = 0;
		rewardInfo = null;
		List<RewardInfo> rewardInfos = ShooterData.Instance.GetRewardInfos(rewardKey);
		List<RewardInfo> picked = new List<RewardInfo>();
		int totalWeight = 0;
		int rounds = 1;
		for (int i = 0; i < rewardInfos.Count; i++)
		{
			totalWeight += rewardInfos[i].weight;
		}
		for (int j = 0; j < rounds; j++)
		{
			int remainingWeight = totalWeight;
			int sample = rewardInfos[0].sample;
			if (sample > 0)
			{
				for (int k = 0; k < sample; k++)
				{
					// Range with int arguments excludes the upper bound, so roll falls in 0 to
					// remainingWeight-1. With weights 10, 30, 60 and a roll of 35: 10 is not above
					// 35, so roll becomes 25; 30 is above 25, so index 1 is picked.
					int roll = UnityEngine.Random.Range(0, remainingWeight);
					for (int l = 0; l < rewardInfos.Count; l++)
					{
						RewardInfo candidate = rewardInfos[l];
						if (candidate.weight > roll)
						{
							result = l;
							rewardInfo = candidate;
							picked.Add(candidate);
							break;
						}
						roll -= candidate.weight;
					}
				}
			}
			else
			{
				if (sample >= 0)
				{
					continue;
				}
				for (int m = 0; m > sample; m--)
				{
					int roll = UnityEngine.Random.Range(0, remainingWeight);
					for (int index = rewardInfos.Count - 1; index >= 0; index--)
					{
						RewardInfo candidate = rewardInfos[index];
						if (candidate.weight > roll)
						{
							result = index;
							rewardInfo = candidate;
							picked.Add(candidate);
							rewardInfos.Remove(candidate);
							remainingWeight -= candidate.weight;
							break;
						}
						roll -= candidate.weight;
					}
				}
			}
		}
		for (int n = 0; n < picked.Count; n++)
		{
			RewardInfo reward = picked[n];
			// "item03" is granted with the last argument false; every other item gets true.
			ShooterData.Instance.UpdateItemInfo("Lottery", reward.ItemInfo_ID, reward.min, logFlurry: true, !reward.ItemInfo_ID.Equals("item03"));
		}
		return result;
	}
}
