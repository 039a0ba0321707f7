/*
 * KeyTicker counts currentTime up from 0 to time after Trigger, and it is running while
 * currentTime is below time. KeyTickers maps keys to tickers. Its Update advances every ticker by
 * Time.deltaTime, so it must be called once per frame. A key that was never added reads as idle:
 * not running, visitable, percent 1.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Jalrinor.Times
{
	/// <summary>
	/// 冷却计时: 触发后运行time秒, 运行中只有触发者(locker)可以通过.
	/// </summary>
	public class KeyTicker<TKey>
	{
		public TKey key;
		public float time;
		public float currentTime;
		public object locker;

		public KeyTicker(TKey key, float time)
		{
			this.key = key;
			this.time = time;
			// Starting at time leaves a new ticker idle until the first Trigger.
			currentTime = time;
		}

		public bool IsRunning()
		{
			return currentTime < time;
		}

		public bool IsLocker(object o)
		{
			// With a null locker no caller counts as locker, so Trigger(key) blocks everyone until
			// the cooldown ends.
			return IsRunning() && locker != null && locker == o;
		}

		public bool IsVisitable(object o)
		{
			return !IsRunning() || IsLocker(o);
		}

		public float CountDownPercent()
		{
			// The fraction of the cooldown that has elapsed. For example, time 2 and currentTime
			// 0.5 give 0.25. A time of 0 returns 1 instead of dividing by zero.
			return time > 0 ? currentTime / time : 1f;
		}

		public void Trigger(object locker)
		{
			currentTime = 0;
			this.locker = locker;
		}

		public void Reset()
		{
			currentTime = time;
			locker = null;
		}

		public void Update(float deltaTime)
		{
			// The clamp stops the count at time, so IsRunning turns false once the cooldown ends.
			currentTime = Mathf.Min(currentTime + deltaTime, time);
		}
	}

	/// <summary>
	/// 按键管理的冷却计时; 没有添加过的键视为就绪.
	/// </summary>
	public class KeyTickers<TKey>
	{
		private readonly Dictionary<TKey, KeyTicker<TKey>> tickers = new Dictionary<TKey, KeyTicker<TKey>>();

		public void AddTicker(TKey key, float time)
		{
			// Adding an existing key replaces its ticker, which drops any cooldown in progress.
			tickers[key] = new KeyTicker<TKey>(key, time);
		}

		public KeyTicker<TKey> FindTicker(TKey key)
		{
			KeyTicker<TKey> ticker;
			tickers.TryGetValue(key, out ticker);
			return ticker;
		}

		public void Update()
		{
			foreach (KeyTicker<TKey> ticker in tickers.Values)
			{
				ticker.Update(Time.deltaTime);
			}
		}

		public void Trigger(TKey key)
		{
			Trigger(key, null);
		}

		public void Trigger(TKey key, object locker)
		{
			KeyTicker<TKey> ticker = FindTicker(key);
			if (ticker != null)
			{
				ticker.Trigger(locker);
			}
		}

		public void Unlock(TKey key)
		{
			// Unlock ends the cooldown at once and clears the locker, exactly as ResetTicker does.
			ResetTicker(key);
		}

		public void ResetTicker(TKey key)
		{
			KeyTicker<TKey> ticker = FindTicker(key);
			if (ticker != null)
			{
				ticker.Reset();
			}
		}

		public bool IsRunning(TKey key)
		{
			KeyTicker<TKey> ticker = FindTicker(key);
			return ticker != null && ticker.IsRunning();
		}

		public bool IsLocker(TKey key, object o)
		{
			KeyTicker<TKey> ticker = FindTicker(key);
			return ticker != null && ticker.IsLocker(o);
		}

		public bool IsVisitable(TKey key, object o)
		{
			KeyTicker<TKey> ticker = FindTicker(key);
			return ticker == null || ticker.IsVisitable(o);
		}

		public float CountDownPercent(TKey key)
		{
			KeyTicker<TKey> ticker = FindTicker(key);
			return ticker == null ? 1f : ticker.CountDownPercent();
		}
	}
}
