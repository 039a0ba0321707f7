/*
 * Lazy singletons for plain classes and scene scripts, a chainable matcher on key and message
 * types, and two persistent hosts. Handler delays callbacks with a coroutine. ThreadHandler runs
 * work on the thread pool and replays the results on the main thread in Update. Both hosts
 * register in Awake and survive scene loads.
 */
using System;
using System.Collections;
using System.Threading;
using UnityEngine;

namespace Jalrinor.Cs
{
	/// <summary>
	/// 单例, 第一次取用时创建.
	/// </summary>
	public class Singleton<T> where T : new()
	{
		private static T sInstance;

		public static T Instance
		{
			get
			{
				if (sInstance == null)
				{
					sInstance = new T();
				}
				return sInstance;
			}
		}
	}

	/// <summary>
	/// 脚本单例: 取场景中活动的实例(含子类), 没有则新建GameObject挂载.
	/// </summary>
	public class SingletonScript<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T sInstance;

		public static T Instance
		{
			get
			{
				if (sInstance == null)
				{
					// FindObjectOfType skips inactive objects; for an abstract T with no instance
					// in the scene, Instance stays null.
					sInstance = (T)FindObjectOfType(typeof(T));
					if (sInstance == null && !typeof(T).IsAbstract)
					{
						sInstance = new GameObject(typeof(T).Name).AddComponent<T>();
					}
				}
				return sInstance;
			}
		}

		public virtual void Awake()
		{
			// The first instance to wake registers itself; later ones do not replace it.
			if (sInstance == null)
			{
				sInstance = this as T;
			}
		}
	}

	/// <summary>
	/// 按键值与消息类型分支, 如switch只执行第一个匹配的分支(子类先加的分支优先), 返回值存入result.
	/// </summary>
	public class SwitchMessage<TKey, TResult>
	{
		public TKey key;
		public object[] messages;
		public TResult result;
		private bool matched;

		public SwitchMessage(TKey key, params object[] messages)
		{
			this.key = key;
			this.messages = messages ?? new object[0];
		}

		private bool Match(TKey caseKey, params Type[] types)
		{
			// Fails once any case has matched, on a different key, or when there are fewer
			// messages than parameter types; extra messages are allowed.
			if (matched || !Equals(key, caseKey) || messages.Length < types.Length)
			{
				return false;
			}
			for (int i = 0; i < types.Length; i++)
			{
				// A null message passes any type check.
				if (messages[i] != null && !types[i].IsInstanceOfType(messages[i]))
				{
					return false;
				}
			}
			return matched = true;
		}

		private void SetResult(object value)
		{
			// A result of another type, or null, leaves result unchanged.
			if (value is TResult)
			{
				result = (TResult)value;
			}
		}

		public SwitchMessage<TKey, TResult> Case(TKey caseKey, Action action)
		{
			if (Match(caseKey))
			{
				action();
			}
			return this;
		}

		/// <summary>
		/// For example, key 1 with the message "a" runs Case&lt;string&gt;(1, ...) and skips any
		/// later Case(1, ...).
		/// </summary>
		public SwitchMessage<TKey, TResult> Case<T1>(TKey caseKey, Action<T1> action)
		{
			if (Match(caseKey, typeof(T1)))
			{
				action((T1)messages[0]);
			}
			return this;
		}

		public SwitchMessage<TKey, TResult> Case<T1, T2>(TKey caseKey, Action<T1, T2> action)
		{
			if (Match(caseKey, typeof(T1), typeof(T2)))
			{
				action((T1)messages[0], (T2)messages[1]);
			}
			return this;
		}

		public SwitchMessage<TKey, TResult> Case<TR>(TKey caseKey, Func<TR> func)
		{
			if (Match(caseKey))
			{
				SetResult(func());
			}
			return this;
		}

		public SwitchMessage<TKey, TResult> Case<T1, TR>(TKey caseKey, Func<T1, TR> func)
		{
			if (Match(caseKey, typeof(T1)))
			{
				SetResult(func((T1)messages[0]));
			}
			return this;
		}
	}
}

/// <summary>
/// 全局协程宿主, 延时执行.
/// </summary>
public class Handler : Jalrinor.Cs.SingletonScript<Handler>
{
	public class Message
	{
	}

	public override void Awake()
	{
		base.Awake();
		// Keeps the host and its pending delays alive across scene loads.
		DontDestroyOnLoad(gameObject);
	}

	public void HandleDelay(Action<Message> action, float seconds)
	{
		StartCoroutine(DelayC(action, seconds));
	}

	private IEnumerator DelayC(Action<Message> action, float seconds)
	{
		// WaitForSeconds follows scaled time, so a time scale of zero holds the delay.
		yield return new WaitForSeconds(seconds);
		action(new Message());
	}
}

/// <summary>
/// 工作线程执行, 结果回到主线程(帧循环)回调.
/// </summary>
public class ThreadHandler : Jalrinor.Cs.SingletonScript<ThreadHandler>
{
	private readonly System.Collections.Generic.List<Action> done = new System.Collections.Generic.List<Action>();

	public override void Awake()
	{
		base.Awake();
		DontDestroyOnLoad(gameObject);
	}

	public void Run(Action work)
	{
		// Passes no done callback, so successful work queues nothing and only an exception is
		// reported.
		Run<object>(() => { work(); return null; }, null);
	}

	public void Run<T>(Func<T> work, Action<T> done)
	{
		ThreadPool.QueueUserWorkItem(_ =>
		{
			try
			{
				T result = work();
				if (done != null)
				{
					// this.done is the queue field; the bare done is the callback parameter.
					lock (this.done) this.done.Add(() => done(result));
				}
			}
			catch (Exception e)
			{
				// Exceptions from the work are logged on the main thread during the next Update.
				lock (this.done) this.done.Add(() => Dev.Log.E(e));
			}
		});
	}

	void Update()
	{
		Action[] actions;
		lock (done)
		{
			// Copying and clearing under the lock lets callbacks run outside it; anything queued
			// while they run waits for the next frame.
			actions = done.ToArray();
			done.Clear();
		}
		foreach (Action action in actions)
		{
			action();
		}
	}
}

namespace Jalrinor.GameData
{
	public class Handler : global::Handler
	{
	}
}
