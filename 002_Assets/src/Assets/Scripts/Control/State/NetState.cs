/*
 * Waiting state that carries one server request and routes the matching response to a
 * caller-supplied callback. Usurp reads a ShooterRequest and an Action<ShooterResponse> from the
 * messages, finishes the base entry, then sends the request. OnRecv is hooked to the shared client
 * pool in the constructor and accepts only responses whose Session equals the stored request's.
 * The canRecv flag opens a receive window: Usurp sets it, and Usurped or Suppressed clear it, so
 * replies arriving after the panel loses focus are dropped. Errors, timeouts and unmatched replies
 * toast a message and call Last() when this state is still current.
 */
using System;
using System.Collections;
using com.veltevia.gameserver.shooter;
using Dev;
using UnityEngine;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Net;
using Jalrinor.UI;

public class NetState : AbsShooterDialogCoroutineUIState
{
	/// <summary>
	/// Captured from Usurp's messages; its Session is what OnRecv matches replies against.
	/// </summary>
	private ShooterRequest request;
	private Action<ShooterResponse> responseAction;
	/// <summary>
	/// True only between a network-ok Usurp and the next Usurped or Suppressed.
	/// </summary>
	private bool canRecv;
	/// <summary>
	/// When true, Usurp builds a canned local reply instead of sending the request.
	/// </summary>
	private bool debug;

	/// <summary>
	/// Subscription happens at construction, so both handlers receive every response and state
	/// change the pool raises, whether or not this panel is showing.
	/// </summary>
	public NetState()
	{
		ShooterClientPool.Instance.onRecv += OnRecv;
		ShooterClientPool.Instance.onNetWorkStateChange += OnNetworkStateChange;
	}

	public override ShowType GetShowType()
	{
		return ShowType.Immediately;
	}

	/// <summary>
	/// Only ERROR and TIMEOUT are handled; each toasts and leaves the net panel if it is current,
	/// so the user is not left waiting. Other states are ignored.
	/// </summary>
	private void OnNetworkStateChange(NetworkState state)
	{
		switch (state)
		{

		case NetworkState.ERROR:
			SingletonScript<UIToaster>.Instance.Toast("Connect server failed!");
			if ("STATE_NET".Equals(SingletonScript<ShooterUIManager>.Instance.currentStateName))
			{
				SingletonScript<ShooterUIManager>.Instance.Last();
			}
			break;
		case NetworkState.TIMEOUT:
			SingletonScript<UIToaster>.Instance.Toast("Check your network");
			if ("STATE_NET".Equals(SingletonScript<ShooterUIManager>.Instance.currentStateName))
			{
				SingletonScript<ShooterUIManager>.Instance.Last();
			}
			break;
		}
	}

	/// <summary>
	/// Checks run in order: the canRecv window first, then a session match against the stored
	/// request, which also needs a non-empty request Session.
	/// </summary>
	private void OnRecv(ShooterResponse response)
	{
		Log.D("OnRecv:" + DateTime.UtcNow.ToString());
		if (canRecv)
		{
			if (request != null && response != null && !string.IsNullOrEmpty(request.Session) && request.Session.Equals(response.Session))
			{
				// Last() is called before the code is inspected, so it has already run when the
				// callback executes.
				if ("STATE_NET".Equals(SingletonScript<ShooterUIManager>.Instance.currentStateName))
				{
					SingletonScript<ShooterUIManager>.Instance.Last();
				}
				// Codes 2 and 3 end here with a toast and never reach responseAction.
				switch ((int)response.Code)
				{
				case 2:
					SingletonScript<UIToaster>.Instance.Toast("Connect server failed!");
					return;
				case 3:
					SingletonScript<UIToaster>.Instance.Toast("Ranking list in counting!");
					return;
				}
				// Exceptions from the callback are logged and swallowed, so they do not propagate
				// into the client pool's receive event.
				try
				{
					if (responseAction != null)
					{
						responseAction(response);
					}
					return;
				}
				catch (Exception ex)
				{
					Log.E(ex);
					return;
				}
			}
			// Reached on a null response, a null or empty request session, or a session mismatch;
			// the failure is shown only if the panel is still current.
			if ("STATE_NET".Equals(SingletonScript<ShooterUIManager>.Instance.currentStateName))
			{
				SingletonScript<ShooterUIManager>.Instance.Last();
				SingletonScript<UIToaster>.Instance.Toast("Connect server failed!");
			}
		}
	}

	/// <summary>
	/// Always reads as available, whatever was set; the setter still updates the base value.
	/// </summary>
	public override bool IsAvailable
	{
		get
		{
			return true;
		}
		set
		{
			base.IsAvailable = value;
		}
	}

	public override bool IsShowFeatureView()
	{
		return false;
	}

	/// <summary>
	/// Without a network the request is never sent and canRecv is left unchanged.
	/// </summary>
	public override IEnumerator Usurp(AbsUIState state, params object[] messages)
	{
		if (Platform.IsNetworkOk())
		{
			// Opened before the send so the reply cannot slip past the canRecv check.
			canRecv = true;
			// Stored before the base coroutine runs, so both are in place when the request is sent
			// after it.
			ShooterMessageHelper.OnType(messages).Case<ShooterRequest, Action<ShooterResponse>>(delegate(ShooterRequest request, Action<ShooterResponse> responseAction)
			{
				this.request = request;
				this.responseAction = responseAction;
			});
			IEnumerator baseUsurp = base.Usurp(state, messages);
			while (baseUsurp.MoveNext())
			{
				yield return baseUsurp.Current;
			}
			// Set after the base entry completes, although the getter reports true anyway.
			IsAvailable = true;
			if (!debug)
			{
				Log.D("OnSend:" + DateTime.UtcNow.ToString());
				ShooterClientPool.Instance.SendRequest(request);
			}
			else
			{
				// The debug reply copies the request Session so the session check in OnRecv can
				// match it.
				yield return new WaitForSeconds(0.5f);
				ShooterResponse.Builder responseBuilder = new ShooterResponse.Builder();
				responseBuilder.Session = request.Session;
				ShooterResponse.Types.ShooterUser.Builder userBuilder = new ShooterResponse.Types.ShooterUser.Builder();
				userBuilder.PublicId = "PublicId";
				userBuilder.Name = "Test Player";
				userBuilder.Score = 100L;
				userBuilder.Rank = 12L;
				userBuilder.Level = 2;
				userBuilder.Medal = 99;
				userBuilder.Challengers = string.Empty;
				userBuilder.Weapon1 = "WeaponInfo_01";
				userBuilder.Weapon1Levels = "1,1,1,1";
				userBuilder.Weapon2 = "WeaponInfo_02";
				userBuilder.Weapon2Levels = "2,2,2,2";
				// Four request codes share one full fake payload answered under REFRESH_USER;
				// CONSUME echoes the consumed item; any other code gets a reply holding only the
				// session.
				switch (request.Code)
				{
				case ShooterClientPool.ADD_OR_UPDATE_USER:
				case ShooterClientPool.REFRESH_USER:
				case 770:
				case ShooterClientPool.REWARDED:
				{
					ShooterResponse.Types.ShooterEnemies.Builder enemiesBuilder = new ShooterResponse.Types.ShooterEnemies.Builder();
					responseBuilder.Code = ShooterClientPool.REFRESH_USER;
					// Player is built here, so the later name, level and rank changes on
					// userBuilder affect only the enemies.
					responseBuilder.Player = userBuilder.Build();
					ShooterResponse.Types.RewardInfos.Builder rewardInfosBuilder = new ShooterResponse.Types.RewardInfos.Builder();
					ShooterResponse.Types.RewardInfo.Builder rewardInfoBuilder = new ShooterResponse.Types.RewardInfo.Builder();
					ShooterResponse.Types.Rewards.Builder rewardsBuilder = new ShooterResponse.Types.Rewards.Builder();
					ShooterResponse.Types.Reward.Builder rewardBuilder = new ShooterResponse.Types.Reward.Builder();
					rewardInfosBuilder.EndTime = BgTimer.BgTimerItem.DateTimeToJavaTimeStamp(DateTime.UtcNow.AddDays(3.0));
					rewardInfoBuilder.Title = "Title1";
					rewardInfoBuilder.Contents = "Contents1";
					// Reward tiers cover ranks 1–5, 6–10, 11–50 and 51–100, made by reusing one
					// builder and changing its fields between Build calls.
					rewardInfoBuilder.RankMin = 1;
					rewardInfoBuilder.RankMax = 5;
					rewardBuilder.ItemTitle = "ItemTitle1";
					rewardBuilder.ItemId = "item01";
					rewardBuilder.ItemIcon = "UI/All0.money_02";
					rewardBuilder.ItemCount = 10;
					rewardsBuilder.AddReward(rewardBuilder.Build());
					rewardBuilder.ItemTitle = "ItemTitle2";
					rewardBuilder.ItemId = "item02";
					rewardBuilder.ItemIcon = "UI/All0.gold_02";
					rewardBuilder.ItemCount = 100;
					rewardsBuilder.AddReward(rewardBuilder.Build());
					rewardBuilder.ItemTitle = "ItemTitle3";
					rewardBuilder.ItemId = "item03";
					rewardBuilder.ItemIcon = "UI/All0.power_02";
					rewardBuilder.ItemCount = 1000;
					rewardsBuilder.AddReward(rewardBuilder.Build());
					rewardInfoBuilder.SetRewards(rewardsBuilder.Build());
					rewardInfosBuilder.AddRewardInfo(rewardInfoBuilder.Build());
					rewardInfoBuilder.Title = "Title2";
					rewardInfoBuilder.Contents = "Contents2";
					rewardInfoBuilder.RankMin = 6;
					rewardInfoBuilder.RankMax = 10;
					rewardInfosBuilder.AddRewardInfo(rewardInfoBuilder.Build());
					rewardInfoBuilder.Title = "Title3";
					rewardInfoBuilder.Contents = "Contents3";
					rewardInfoBuilder.RankMin = 11;
					rewardInfoBuilder.RankMax = 50;
					rewardInfosBuilder.AddRewardInfo(rewardInfoBuilder.Build());
					rewardInfoBuilder.Title = "Title4";
					rewardInfoBuilder.Contents = "Contents4";
					rewardInfoBuilder.RankMin = 51;
					rewardInfoBuilder.RankMax = 100;
					rewardInfosBuilder.AddRewardInfo(rewardInfoBuilder.Build());
					responseBuilder.RewardInfos = rewardInfosBuilder.Build();
					// Rewards are set before the enemies are built, so each enemy carries the
					// three reward items.
					userBuilder.Rewards = rewardsBuilder.Build();
					// Three enemies come from the same builder: levels 5, 4, 3 at ranks 5, 15, 25
					// with medal rewards 30, 20, 10.
					userBuilder.Name = "Enemy" + UnityEngine.Random.value;
					userBuilder.Level = 5;
					userBuilder.Rank = 5L;
					userBuilder.MedalReward = 30;
					enemiesBuilder.AddEnemies(userBuilder.Build());
					userBuilder.Name = "Enemy" + UnityEngine.Random.value;
					userBuilder.Level = 4;
					userBuilder.Rank = 15L;
					userBuilder.MedalReward = 20;
					enemiesBuilder.AddEnemies(userBuilder.Build());
					userBuilder.Name = "Enemy" + UnityEngine.Random.value;
					userBuilder.Level = 3;
					userBuilder.Rank = 25L;
					userBuilder.MedalReward = 10;
					enemiesBuilder.AddEnemies(userBuilder.Build());
					responseBuilder.Enemies = enemiesBuilder.Build();
					ShooterResponse.Types.ShopItems.Builder shopItemsBuilder = new ShooterResponse.Types.ShopItems.Builder();
					ShooterResponse.Types.ShopItem.Builder shopItemBuilder = new ShooterResponse.Types.ShopItem.Builder();
					// Six weapon entries, where entry n has item count and price both 10 times n,
					// priced in item01.
					shopItemBuilder.ItemId = "WeaponInfo_01";
					shopItemBuilder.ItemTitle = "WeaponInfo_01";
					shopItemBuilder.ItemIcon = "UI/weapons.Gun2D_submachine_01";
					shopItemBuilder.ItemCount = 10;
					shopItemBuilder.PriceType = "item01";
					shopItemBuilder.PriceCount = 10;
					shopItemsBuilder.AddShopItem(shopItemBuilder.Build());
					shopItemBuilder.ItemId = "WeaponInfo_02";
					shopItemBuilder.ItemTitle = "WeaponInfo_02";
					shopItemBuilder.ItemIcon = "UI/weapons.Gun2D_submachine_02";
					shopItemBuilder.ItemCount = 20;
					shopItemBuilder.PriceType = "item01";
					shopItemBuilder.PriceCount = 20;
					shopItemsBuilder.AddShopItem(shopItemBuilder.Build());
					shopItemBuilder.ItemId = "WeaponInfo_03";
					shopItemBuilder.ItemTitle = "WeaponInfo_03";
					shopItemBuilder.ItemIcon = "UI/weapons.Gun2D_submachine_03";
					shopItemBuilder.ItemCount = 30;
					shopItemBuilder.PriceType = "item01";
					shopItemBuilder.PriceCount = 30;
					shopItemsBuilder.AddShopItem(shopItemBuilder.Build());
					shopItemBuilder.ItemId = "WeaponInfo_04";
					shopItemBuilder.ItemTitle = "WeaponInfo_04";
					shopItemBuilder.ItemIcon = "UI/weapons.Gun2D_submachine_04";
					shopItemBuilder.ItemCount = 40;
					shopItemBuilder.PriceType = "item01";
					shopItemBuilder.PriceCount = 40;
					shopItemsBuilder.AddShopItem(shopItemBuilder.Build());
					shopItemBuilder.ItemId = "WeaponInfo_05";
					shopItemBuilder.ItemTitle = "WeaponInfo_05";
					shopItemBuilder.ItemIcon = "UI/weapons.Gun2D_submachine_05";
					shopItemBuilder.ItemCount = 50;
					shopItemBuilder.PriceType = "item01";
					shopItemBuilder.PriceCount = 50;
					shopItemsBuilder.AddShopItem(shopItemBuilder.Build());
					shopItemBuilder.ItemId = "WeaponInfo_06";
					shopItemBuilder.ItemTitle = "WeaponInfo_06";
					shopItemBuilder.ItemIcon = "UI/weapons.Gun2D_submachine_06";
					shopItemBuilder.ItemCount = 60;
					shopItemBuilder.PriceType = "item01";
					shopItemBuilder.PriceCount = 60;
					shopItemsBuilder.AddShopItem(shopItemBuilder.Build());
					responseBuilder.ShopItems = shopItemsBuilder.Build();
					break;
				}
				case ShooterClientPool.CONSUME:
				{
					responseBuilder.Code = ShooterClientPool.CONSUME;
					responseBuilder.Player = userBuilder.Build();
					ShooterResponse.Types.Consume.Builder consumeBuilder = new ShooterResponse.Types.Consume.Builder();
					// Echoes the requested item and count and marks the consume as done.
					consumeBuilder.ItemId = request.Consume.ItemId;
					consumeBuilder.ItemCount = request.Consume.ItemCount;
					consumeBuilder.Done = true;
					responseBuilder.Consume = consumeBuilder.Build();
					break;
				}
				}
				// OnRecvDebug receives the built reply in place of a network one.
				ShooterClientPool.Instance.OnRecvDebug(responseBuilder.Build());
			}
		}
		else
		{
			// With no network the panel is left at once instead of waiting.
			SingletonScript<UIToaster>.Instance.Toast("Check your network");
			if ("STATE_NET".Equals(SingletonScript<ShooterUIManager>.Instance.currentStateName))
			{
				SingletonScript<ShooterUIManager>.Instance.Last();
			}
		}
	}

	public override IEnumerator Usurped(AbsUIState state, params object[] messages)
	{
		// Closing the receive window here makes OnRecv ignore replies that arrive after another
		// state takes over.
		canRecv = false;
		IEnumerator baseUsurped = base.Usurped(state, messages);
		while (baseUsurped.MoveNext())
		{
			yield return baseUsurped.Current;
		}
	}

	public override IEnumerator Suppressed(AbsUIState state, params object[] messages)
	{
		// Same as Usurped: a suppressed net panel stops accepting replies.
		canRecv = false;
		IEnumerator baseSuppressed = base.Suppressed(state, messages);
		while (baseSuppressed.MoveNext())
		{
			yield return baseSuppressed.Current;
		}
	}

	public override string GoName()
	{
		return "netpanel";
	}

	public override string Key()
	{
		return "STATE_NET";
	}

	/// <summary>
	/// A null or loading predecessor is mapped to STATE_MAIN, and STATE_PVP_REWARDED to STATE_PVP;
	/// any other predecessor is returned as stored.
	/// </summary>
	public override AbsUIState LastState
	{
		get
		{
			if (base.LastState == null || base.LastState.Key().Equals("STATE_LOADING") || base.LastState.Key().Equals("STATE_LOADING_MISSION"))
			{
				return SingletonScript<ShooterUIManager>.Instance.Get("STATE_MAIN");
			}
			if (base.LastState.Key() == "STATE_PVP_REWARDED")
			{
				return SingletonScript<ShooterUIManager>.Instance.Get("STATE_PVP");
			}
			return base.LastState;
		}
		set
		{
			base.LastState = value;
		}
	}
}
