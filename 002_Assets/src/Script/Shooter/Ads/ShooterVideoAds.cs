/*
 * Grants a fixed item reward per rewarded-video key, at most MAX_COUNT times per key, counting
 * uses through the base class's counters.
 */
using System.Collections.Generic;

/// <summary>
/// 激励视频: 每个key(coins/bucks)每天有限次, 视频播完才发奖励.
/// </summary>
public class ShooterVideoAds : AbsVideoAds<ShooterVideoAds>
{
	public const int MAX_COUNT = 5;

	/// <summary>key -> 奖励的道具与数量.</summary>
	private static readonly Dictionary<string, KeyValuePair<string, int>> rewards = new Dictionary<string, KeyValuePair<string, int>>
	{
		{ "coins", new KeyValuePair<string, int>("item02", 200) },
		{ "bucks", new KeyValuePair<string, int>("item01", 2) },
	};

	public override int GetMaxCount(string key)
	{
		return MAX_COUNT;
	}

	public override void Reset()
	{
		foreach (string key in rewards.Keys)
		{
			SetCurrentCount(key, 0);
		}
	}

	/// <summary>
	/// 视频播完: 奖励正在播放的视频的key.
	/// </summary>
	public void Reward()
	{
		// currentId is cleared after paying, so a repeated completion callback does not reward
		// twice.
		if (currentId != null)
		{
			Reward(currentId);
			currentId = null;
		}
	}

	public override void Reward(string key)
	{
		KeyValuePair<string, int> reward;
		int count = GetCurrentCount(key);
		// Unknown or exhausted keys change nothing. For example, "coins" at count 4 goes to 5 and
		// adds 200 of item02; at 5 it stops.
		if (rewards.TryGetValue(key, out reward) && count < GetMaxCount(key))
		{
			SetCurrentCount(key, count + 1);
			ShooterData.Instance.UpdateItemInfo("Video", reward.Key, reward.Value);
		}
	}
}
