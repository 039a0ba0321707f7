/*
 * Builds protobuf requests for the game server from local player data and sends each one over its
 * own new socket connection. Request fills the shared player block and a fresh session GUID.
 * SendRequest hooks the connection's state and decode callbacks, which are queued through Post and
 * run in Update on the main thread. Replies pass through OnRecvDebug, which keeps the server's
 * public ID for later requests before raising onRecv.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.veltevia.gameserver.shooter;
using Jalrinor.Net;
using Jalrinor.Net.Protobuf;
using Jalrinor.Excel;

/// <summary>
/// 游戏服务器客户端: 由玩家数据建请求(每个请求新会话), 每个请求一个连接;
/// 回复与网络状态回到主线程通知.
/// </summary>
public class ShooterClientPool : SingletonScript<ShooterClientPool>
{
	/// <summary>
	/// Request codes written into ShooterRequest.Code.
	/// </summary>
	public const uint ADD_OR_UPDATE_USER = 257;
	public const uint REFRESH_USER = 258;
	public const uint FIGHT = 259;
	public const uint CONSUME = 769;
	public const uint REWARDED = 1026;

	public event Action<ShooterResponse> onRecv;

	public event Action<NetworkState> onNetWorkStateChange;

	/// <summary>服务器分配的公开ID(来自上次回复).</summary>
	private string publicId;

	private readonly List<Action> received = new List<Action>();

	public ShooterRequest AddOrUpdateUser(string name)
	{
		return Request(ADD_OR_UPDATE_USER, name).Build();
	}

	public ShooterRequest RefreshUser()
	{
		return Request(REFRESH_USER, null).Build();
	}

	public ShooterRequest Fight(string enemyId, bool win)
	{
		ShooterRequest.Types.Fight.Builder fight = new ShooterRequest.Types.Fight.Builder();
		fight.EnemyId = enemyId;
		// The server receives the outcome as the string "win" or "lose".
		fight.Result = win ? "win" : "lose";
		return Request(FIGHT, null).SetFight(fight).Build();
	}

	public ShooterRequest Consume(string itemId)
	{
		ShooterRequest.Types.Consume.Builder consume = new ShooterRequest.Types.Consume.Builder();
		consume.ItemId = itemId;
		// Each Consume request uses up exactly one item.
		consume.ItemCount = 1;
		return Request(CONSUME, null).SetConsume(consume).Build();
	}

	public ShooterRequest Rewarded()
	{
		return Request(REWARDED, null).Build();
	}

	private ShooterRequest.Builder Request(uint code, string name)
	{
		WeaponInfo weapon1 = ShooterData.Instance.Weapon1();
		WeaponInfo weapon2 = ShooterData.Instance.Weapon2();
		ShooterRequest.Types.ShooterPlayer.Builder player = new ShooterRequest.Types.ShooterPlayer.Builder();
		// The public ID is known only after a reply has carried a player, so the first request
		// goes out without it.
		if (publicId != null)
		{
			player.PublicId = publicId;
		}
		player.PrivateId = SystemInfo.deviceUniqueIdentifier;
		// A null name falls back to the stored player name; only AddOrUpdateUser passes one.
		player.Name = name ?? GameContext.Instance.player_name;
		player.Level = GameContext.Instance.player_level;
		player.Weapon1 = weapon1.ID;
		player.Weapon1Levels = Levels(weapon1);
		player.Weapon2 = weapon2.ID;
		player.Weapon2Levels = Levels(weapon2);
		ShooterRequest.Builder request = new ShooterRequest.Builder();
		request.Session = Guid.NewGuid().ToString();
		request.Code = code;
		request.Player = player.Build();
		return request;
	}

	private static string Levels(WeaponInfo weaponInfo)
	{
		// Joins the levels in the order dmgLevel, criLevel, rldLevel, accLevel; for example, 3, 1,
		// 0 and 2 give "3,1,0,2".
		return weaponInfo.dmgLevel + "," + weaponInfo.criLevel + "," + weaponInfo.rldLevel + "," + weaponInfo.accLevel;
	}

	/// <summary>
	/// 新连接发送请求; 服务器回复后关闭连接.
	/// </summary>
	public void SendRequest(ShooterRequest request)
	{
		// The request's session GUID also identifies the client.
		ProtocolSocketClient client = new ProtocolSocketClient(request.Session, GameServerSetting.HOST, GameServerSetting.PORT,
			new ProtobufMessageProtocol<ShooterRequest, ShooterResponse>());
		client.onNetWorkStateChange += (c, state) => Post(() => {
			if (onNetWorkStateChange != null)
				onNetWorkStateChange(state);
		});
		client.postDecode += (bytes, obj) => Post(() => OnRecvDebug((ShooterResponse)obj));
		// Connect runs through ThreadHandler, and the request is sent from the connect callback.
		SingletonScript<ThreadHandler>.Instance.Run(() => client.Connect(() => client.SendMessage(request)));
	}

	/// <summary>
	/// 通知收到的回复.
	/// </summary>
	public void OnRecvDebug(ShooterResponse response)
	{
		if (response.HasPlayer)
		{
			// Stored before onRecv is raised, so a handler that sends the next request already
			// includes it.
			publicId = response.Player.PublicId;
		}
		if (onRecv != null)
		{
			onRecv(response);
		}
	}

	private void Post(Action action)
	{
		lock (received)
		{
			received.Add(action);
		}
	}

	void Update()
	{
		Action[] actions;
		// The queue is copied and emptied under the lock and the actions run outside it, so
		// network threads that post meanwhile are not held up; anything posted during the loop
		// runs next frame.
		lock (received)
		{
			actions = received.ToArray();
			received.Clear();
		}
		foreach (Action action in actions)
		{
			action();
		}
	}
}
