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
	private ShooterRequest request;
	private Action<ShooterResponse> responseAction;
	private bool canRecv;
	private bool debug;

	public NetState()
	{
		ShooterClientPool.Instance.onRecv += OnRecv;
		ShooterClientPool.Instance.onNetWorkStateChange += OnNetworkStateChange;
	}

	public override ShowType GetShowType()
	{
		return ShowType.Immediately;
	}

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

	private void OnRecv(ShooterResponse response)
	{
		Log.D("OnRecv:" + DateTime.UtcNow.ToString());
		if (canRecv)
		{
			if (request != null && response != null && !string.IsNullOrEmpty(request.Session) && request.Session.Equals(response.Session))
			{
				if ("STATE_NET".Equals(SingletonScript<ShooterUIManager>.Instance.currentStateName))
				{
					SingletonScript<ShooterUIManager>.Instance.Last();
				}
				switch ((int)response.Code)
				{
				case 2:
					SingletonScript<UIToaster>.Instance.Toast("Connect server failed!");
					return;
				case 3:
					SingletonScript<UIToaster>.Instance.Toast("Ranking list in counting!");
					return;
				}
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
			if ("STATE_NET".Equals(SingletonScript<ShooterUIManager>.Instance.currentStateName))
			{
				SingletonScript<ShooterUIManager>.Instance.Last();
				SingletonScript<UIToaster>.Instance.Toast("Connect server failed!");
			}
		}
	}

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

	public override IEnumerator Usurp(AbsUIState state, params object[] messages)
	{
		if (Platform.IsNetworkOk())
		{
			canRecv = true;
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
			IsAvailable = true;
			if (!debug)
			{
				Log.D("OnSend:" + DateTime.UtcNow.ToString());
				ShooterClientPool.Instance.SendRequest(request);
			}
			else
			{
				yield return new WaitForSeconds(0.5f);
				ShooterResponse.Builder builder = new ShooterResponse.Builder();
				builder.Session = request.Session;
				ShooterResponse.Types.ShooterUser.Builder builder2 = new ShooterResponse.Types.ShooterUser.Builder();
				builder2.PublicId = "PublicId";
				builder2.Name = "Test Player";
				builder2.Score = 100L;
				builder2.Rank = 12L;
				builder2.Level = 2;
				builder2.Medal = 99;
				builder2.Challengers = string.Empty;
				builder2.Weapon1 = "WeaponInfo_01";
				builder2.Weapon1Levels = "1,1,1,1";
				builder2.Weapon2 = "WeaponInfo_02";
				builder2.Weapon2Levels = "2,2,2,2";
				switch ((int)request.Code)
				{
				case 257:
				case 258:
				case 770:
				case 1026:
				{
					ShooterResponse.Types.ShooterEnemies.Builder builder3 = new ShooterResponse.Types.ShooterEnemies.Builder();
					builder.Code = 258u;
					builder.Player = builder2.Build();
					ShooterResponse.Types.RewardInfos.Builder builder4 = new ShooterResponse.Types.RewardInfos.Builder();
					ShooterResponse.Types.RewardInfo.Builder builder5 = new ShooterResponse.Types.RewardInfo.Builder();
					ShooterResponse.Types.Rewards.Builder builder6 = new ShooterResponse.Types.Rewards.Builder();
					ShooterResponse.Types.Reward.Builder builder7 = new ShooterResponse.Types.Reward.Builder();
					builder4.EndTime = (long)BgTimer.BgTimerItem.DateTimeToJavaTimeStamp(DateTime.UtcNow.AddDays(3.0));
					builder5.Title = "Title1";
					builder5.Contents = "Contents1";
					builder5.RankMin = 1;
					builder5.RankMax = 5;
					builder7.ItemTitle = "ItemTitle1";
					builder7.ItemId = "item01";
					builder7.ItemIcon = "UI/All0.money_02";
					builder7.ItemCount = 10;
					builder6.AddReward(builder7.Build());
					builder7.ItemTitle = "ItemTitle2";
					builder7.ItemId = "item02";
					builder7.ItemIcon = "UI/All0.gold_02";
					builder7.ItemCount = 100;
					builder6.AddReward(builder7.Build());
					builder7.ItemTitle = "ItemTitle3";
					builder7.ItemId = "item03";
					builder7.ItemIcon = "UI/All0.power_02";
					builder7.ItemCount = 1000;
					builder6.AddReward(builder7.Build());
					builder5.SetRewards(builder6.Build());
					builder4.AddRewardInfo(builder5.Build());
					builder5.Title = "Title2";
					builder5.Contents = "Contents2";
					builder5.RankMin = 6;
					builder5.RankMax = 10;
					builder4.AddRewardInfo(builder5.Build());
					builder5.Title = "Title3";
					builder5.Contents = "Contents3";
					builder5.RankMin = 11;
					builder5.RankMax = 50;
					builder4.AddRewardInfo(builder5.Build());
					builder5.Title = "Title4";
					builder5.Contents = "Contents4";
					builder5.RankMin = 51;
					builder5.RankMax = 100;
					builder4.AddRewardInfo(builder5.Build());
					builder.RewardInfos = builder4.Build();
					builder2.Rewards = builder6.Build();
					builder2.Name = "Enemy" + UnityEngine.Random.value;
					builder2.Level = 5;
					builder2.Rank = 5L;
					builder2.MedalReward = 30;
					builder3.AddEnemies(builder2.Build());
					builder2.Name = "Enemy" + UnityEngine.Random.value;
					builder2.Level = 4;
					builder2.Rank = 15L;
					builder2.MedalReward = 20;
					builder3.AddEnemies(builder2.Build());
					builder2.Name = "Enemy" + UnityEngine.Random.value;
					builder2.Level = 3;
					builder2.Rank = 25L;
					builder2.MedalReward = 10;
					builder3.AddEnemies(builder2.Build());
					builder.Enemies = builder3.Build();
					ShooterResponse.Types.ShopItems.Builder builder8 = new ShooterResponse.Types.ShopItems.Builder();
					ShooterResponse.Types.ShopItem.Builder builder9 = new ShooterResponse.Types.ShopItem.Builder();
					builder9.ItemId = "WeaponInfo_01";
					builder9.ItemTitle = "WeaponInfo_01";
					builder9.ItemIcon = "UI/weapons.Gun2D_submachine_01";
					builder9.ItemCount = 10;
					builder9.PriceType = "item01";
					builder9.PriceCount = 10;
					builder8.AddShopItem(builder9.Build());
					builder9.ItemId = "WeaponInfo_02";
					builder9.ItemTitle = "WeaponInfo_02";
					builder9.ItemIcon = "UI/weapons.Gun2D_submachine_02";
					builder9.ItemCount = 20;
					builder9.PriceType = "item01";
					builder9.PriceCount = 20;
					builder8.AddShopItem(builder9.Build());
					builder9.ItemId = "WeaponInfo_03";
					builder9.ItemTitle = "WeaponInfo_03";
					builder9.ItemIcon = "UI/weapons.Gun2D_submachine_03";
					builder9.ItemCount = 30;
					builder9.PriceType = "item01";
					builder9.PriceCount = 30;
					builder8.AddShopItem(builder9.Build());
					builder9.ItemId = "WeaponInfo_04";
					builder9.ItemTitle = "WeaponInfo_04";
					builder9.ItemIcon = "UI/weapons.Gun2D_submachine_04";
					builder9.ItemCount = 40;
					builder9.PriceType = "item01";
					builder9.PriceCount = 40;
					builder8.AddShopItem(builder9.Build());
					builder9.ItemId = "WeaponInfo_05";
					builder9.ItemTitle = "WeaponInfo_05";
					builder9.ItemIcon = "UI/weapons.Gun2D_submachine_05";
					builder9.ItemCount = 50;
					builder9.PriceType = "item01";
					builder9.PriceCount = 50;
					builder8.AddShopItem(builder9.Build());
					builder9.ItemId = "WeaponInfo_06";
					builder9.ItemTitle = "WeaponInfo_06";
					builder9.ItemIcon = "UI/weapons.Gun2D_submachine_06";
					builder9.ItemCount = 60;
					builder9.PriceType = "item01";
					builder9.PriceCount = 60;
					builder8.AddShopItem(builder9.Build());
					builder.ShopItems = builder8.Build();
					break;
				}
				case 769:
				{
					builder.Code = 769u;
					builder.Player = builder2.Build();
					ShooterResponse.Types.Consume.Builder builder10 = new ShooterResponse.Types.Consume.Builder();
					builder10.ItemId = request.Consume.ItemId;
					builder10.ItemCount = request.Consume.ItemCount;
					builder10.Done = true;
					builder.Consume = builder10.Build();
					break;
				}
				}
				ShooterClientPool.Instance.OnRecvDebug(builder.Build());
			}
		}
		else
		{
			SingletonScript<UIToaster>.Instance.Toast("Check your network");
			if ("STATE_NET".Equals(SingletonScript<ShooterUIManager>.Instance.currentStateName))
			{
				SingletonScript<ShooterUIManager>.Instance.Last();
			}
		}
	}

	public override IEnumerator Usurped(AbsUIState state, params object[] messages)
	{
		canRecv = false;
		IEnumerator baseUsurped = base.Usurped(state, messages);
		while (baseUsurped.MoveNext())
		{
			yield return baseUsurped.Current;
		}
	}

	public override IEnumerator Suppressed(AbsUIState state, params object[] messages)
	{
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
