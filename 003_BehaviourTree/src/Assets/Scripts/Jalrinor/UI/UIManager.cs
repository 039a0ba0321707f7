using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Cs;
using Dev;

namespace Jalrinor.UI
{
	/// <summary>
	/// UI状态管理器
	/// </summary>
	public abstract class AbsUIManager<T> : SingletonScript<T> where T : AbsUIManager<T>
	{
		#region 属性
		/// <summary>
		/// 当前状态名
		/// </summary>
		public string currentStateName;
		/// <summary>
		/// 当前状态
		/// </summary>
		public AbsUIState currentState;
		/// <summary>
		/// 有效状态
		/// </summary>
		public Dictionary<string, AbsUIState> uiStates;
		#endregion

		#region MonoBehaviour
		public override void Awake()
		{
			base.Awake();
			Init();
		}

		public virtual void Update()
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				this.Last();
			}
		}
		#endregion

		/// <summary>
		/// 初始化过程
		/// </summary>
		public abstract void Init();

		/// <summary>
		/// 获取对应的状态
		/// </summary>
		/// <param name="key">状态名</param>
		/// <returns>对应状态</returns>
		public virtual AbsUIState Get(string key)
		{
			AbsUIState uiState = null;
			uiStates.TryGetValue(key, out uiState);
			return uiState;
		}

		/// <summary>
		/// 下一个状态进入进行切换。
		/// </summary>
		/// <param name="key">状态名</param>
		/// <param name="messages">参数</param>
		public virtual void Next(string key, params object[] messages)
		{
			AbsUIState uiState = null;
			if (uiStates.TryGetValue(key, out uiState))
			{
				this.Next(uiState, null, null, null, null, true, messages);
			}
		}

		/// <summary>
		/// 下一个状态进入进行切换。
		/// </summary>
		/// <param name="key">状态名</param>
		/// <param name="onLastStart">当前状态开始.当前状态开始时被触发</param>
		/// <param name="onLastFinish">当前状态结束.当前状态结束时被触发</param>
		/// <param name="onStart">下一个状态开始.当下一个状态开始时被触发</param>
		/// <param name="onFinish">下一个状态结束.当下一个状态结束时被触发</param>
		/// <param name="isParallel">等待回调. true 不等待回调，两个协程可以同时执行，false 等待回调，只有前一个协程结束后一个协程才开始执行.</param>
		/// <param name="messages">参数</param>
		public virtual void Next(string key, System.Action onLastStart, System.Action onLastFinish, System.Action onStart, System.Action onFinish, bool isParallel, params object[] messages)
		{
			AbsUIState uiState = null;
			if (uiStates.TryGetValue(key, out uiState))
			{
				this.Next(uiState, onLastStart, onLastFinish, onStart, onFinish, isParallel, messages);
			}
		}

		/// <summary>
		/// 下一个状态进入进行切换。
		/// </summary>
		/// <param name="uiState">状态</param>
		/// <param name="onLastStart">当前状态开始.当前状态开始时被触发</param>
		/// <param name="onLastFinish">当前状态结束.当前状态结束时被触发</param>
		/// <param name="onStart">下一个状态开始.当下一个状态开始时被触发</param>
		/// <param name="onFinish">下一个状态结束.当下一个状态结束时被触发</param>
		/// <param name="isParallel">等待回调. true 不等待回调，两个协程可以同时执行，false 等待回调，只有前一个协程结束后一个协程才开始执行.</param>
		/// <param name="messages">参数</param>
		public virtual void Next(AbsUIState uiState, System.Action onLastStart = null, System.Action onLastFinish = null, System.Action onStart = null, System.Action onFinish = null, bool isParallel = true, params object[] messages)
		{
			// 进入不同状态
			if (currentState != uiState)
			{
				// 仅在可用状态下继续
				if ((null == currentState || currentState.IsAvailable) && null != uiState && uiState.IsAvailable)
				{
					// 等待上一状态结束
					if (!isParallel)
					{
						// 上一状态结束后再进入新状态
						if (currentState != null)
						{
							currentState.Usurped(uiState, onLastStart, delegate ()
							{
								// 退出状态
								if (null != onLastFinish) onLastFinish();
								// 进入新状态
								if (uiState != null)
								{
									AbsUIState lState = currentState;
									currentStateName = uiState.Key();
									currentState = uiState;
									uiState.Usurp(lState, onStart, onFinish, messages);
								}
							}, messages);
						}
						else if (uiState != null)
						{
							AbsUIState lState = null;
							currentStateName = uiState.Key();
							currentState = uiState;
							uiState.Usurp(lState, onStart, onFinish, messages);
						}
					}
					// 不等待，退出与进入同时进行
					else
					{
						// 退出上一个状态
						if (currentState != null)
						{
							currentState.Usurped(uiState, onLastStart, onLastFinish, messages);
						}
						// 进入新状态
						if (uiState != null)
						{
							AbsUIState lState = currentState;
							currentStateName = uiState.Key();
							currentState = uiState;
							uiState.Usurp(lState, onStart, onFinish, messages);
						}
					}
				}
			}
		}

		/// <summary>
		/// 返回/等同于Escape
		/// </summary>
		/// <param name="messages">参数</param>
		public virtual void Last(params object[] messages)
		{
			if (currentState != null)
			{
				// 检查最近状态
				if (currentState.LastState != null)
				{
					this.Last(currentState.LastState, null, null, null, null, true, messages);
				}
			}
		}

		/// <summary>
		/// 返回上一个状态
		/// </summary>
		/// <param name="key">状态名</param>
		/// <param name="messages">参数</param>
		public virtual void Last(string key, params object[] messages)
		{
			AbsUIState uiState = null;
			if (uiStates.TryGetValue(key, out uiState))
			{
				this.Last(uiState, null, null, null, null, true, messages);
			}
		}

		/// <summary>
		/// 返回上一个状态。
		/// </summary>
		/// <param name="key">状态名</param>
		/// <param name="onLastStart">当前状态开始.当前状态开始时被触发</param>
		/// <param name="onLastFinish">当前状态结束.当前状态结束时被触发</param>
		/// <param name="onStart">下一个状态开始.当下一个状态开始时被触发</param>
		/// <param name="onFinish">下一个状态结束.当下一个状态结束时被触发</param>
		/// <param name="isParallel">等待回调. true 不等待回调，两个协程可以同时执行，false 等待回调，只有前一个协程结束后一个协程才开始执行.</param>
		/// <param name="messages">参数</param>
		public virtual void Last(string key, System.Action onLastStart, System.Action onLastFinish, System.Action onStart, System.Action onFinish, bool isParallel, params object[] messages)
		{
			AbsUIState uiState = null;
			if (uiStates.TryGetValue(key, out uiState))
			{
				this.Last(uiState, onLastStart, onLastFinish, onStart, onFinish, isParallel, messages);
			}
		}

		/// <summary>
		/// 返回上一个状态。
		/// </summary>
		/// <param name="uiState">状态</param>
		/// <param name="onLastStart">当前状态开始.当前状态开始时被触发</param>
		/// <param name="onLastFinish">当前状态结束.当前状态结束时被触发</param>
		/// <param name="onStart">下一个状态开始.当下一个状态开始时被触发</param>
		/// <param name="onFinish">下一个状态结束.当下一个状态结束时被触发</param>
		/// <param name="isParallel">等待回调. true 不等待回调，两个协程可以同时执行，false 等待回调，只有前一个协程结束后一个协程才开始执行.</param>
		/// <param name="messages">参数</param>
		public virtual void Last(AbsUIState uiState, System.Action onLastStart = null, System.Action onLastFinish = null, System.Action onStart = null, System.Action onFinish = null, bool isParallel = true, params object[] messages)
		{
			// 进入不同状态
			if (currentState != uiState)
			{
				// 仅在可用状态下继续
				if ((null == currentState || currentState.IsAvailable) && null != uiState && uiState.IsAvailable)
				{
					// 等待上一状态结束
					if (!isParallel)
					{
						// 上一状态结束后再进入新状态
						if (currentState != null)
						{
							currentState.Suppressed(uiState, onLastStart, delegate ()
							{
								// 退出状态
								if (null != onLastFinish) onLastFinish();
								// 进入新状态
								if (uiState != null)
								{
									AbsUIState lState = currentState;
									currentStateName = uiState.Key();
									currentState = uiState;
									uiState.Suppress(lState, onStart, onFinish, messages);
								}
							}, messages);
						}
						else if (uiState != null)
						{
							AbsUIState lState = null;
							currentStateName = uiState.Key();
							currentState = uiState;
							uiState.Suppress(lState, onStart, onFinish, messages);
						}
					}
					// 不等待，退出与进入同时进行
					else
					{
						// 退出上一个状态
						if (currentState != null)
						{
							currentState.Suppressed(uiState, onLastStart, onLastFinish, messages);
						}
						// 进入新状态
						if (uiState != null)
						{
							AbsUIState lState = currentState;
							currentStateName = uiState.Key();
							currentState = uiState;
							uiState.Suppress(lState, onStart, onFinish, messages);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// UI状态
	/// </summary>
	public abstract class AbsUIState
	{
		#region 属性
		/// <summary>
		/// 上一状态锁定
		/// </summary>
		protected AbsUIState lastState;
		/// <summary>
		/// 上一状态
		/// </summary>
		public virtual AbsUIState LastState
		{
			get
			{
				return lastState;
			}
			set
			{
				lastState = value;
			}
		}
		/// <summary>
		/// 可用状态锁定
		/// </summary>
		protected bool isAvailable = true;
		/// <summary>
		/// 是否可用
		/// </summary>
		public virtual bool IsAvailable
		{
			get { return isAvailable; }
			set { isAvailable = value; }
		}
		#endregion

		/// <summary>
		/// 本状态的唯一标识名
		/// </summary>
		/// <returns>唯一标识名</returns>
		public abstract string Key();
		/// <summary>
		/// 进入状态，进行切换
		/// </summary>
		/// <param name="state">上一状态</param>
		/// <param name="onStart">被篡位</param>
		/// <param name="onFinish">上线完毕</param>
		/// <param name="messages">参数</param>
		public abstract void Usurp(AbsUIState state, System.Action onStart, System.Action onFinish, params object[] messages);
		/// <summary>
		/// 离开本状态，进行切换
		/// </summary>
		/// <param name="state">下一状态</param>
		/// <param name="onStart">篡位</param>
		/// <param name="onFinish">下线完毕</param>
		/// <param name="messages">参数</param>
		public abstract void Usurped(AbsUIState state, System.Action onStart, System.Action onFinish, params object[] messages);
		/// <summary>
		/// 进入状态，暂停上一状态，切换到本状态
		/// </summary>
		/// <param name="state">上一状态</param>
		/// <param name="onStart">被镇压</param>
		/// <param name="onFinish">镇压结束</param>
		/// <param name="messages">参数</param>
		public abstract void Suppress(AbsUIState state, System.Action onStart, System.Action onFinish, params object[] messages);
		/// <summary>
		/// 离开本状态，退回上一状态
		/// </summary>
		/// <param name="state">下一状态</param>
		/// <param name="onStart">镇压</param>
		/// <param name="onFinish">镇压结束</param>
		/// <param name="messages">参数</param>
		public abstract void Suppressed(AbsUIState state, System.Action onStart, System.Action onFinish, params object[] messages);
	}

	/// <summary>
	/// 普通UI状态
	/// </summary>
	public abstract class AbsNormalUIState : AbsUIState
	{
		/// <summary>
		/// 进入状态，进行切换
		/// </summary>
		/// <param name="state">上一状态</param>
		/// <param name="onStart">被篡位</param>
		/// <param name="onFinish">上线完毕</param>
		/// <param name="messages">参数</param>
		public override void Usurp(AbsUIState state, System.Action onStart, System.Action onFinish, params object[] messages)
		{
			if (null != onStart) onStart();
			IsAvailable = false;
			if (state != null && state.LastState != this)
			{
				LastState = state;
			}
			Usurp(state, messages);
			IsAvailable = true;
			if (null != onFinish) onFinish();
		}
		/// <summary>
		/// 离开本状态，进行切换
		/// </summary>
		/// <param name="state">下一状态</param>
		/// <param name="onStart">篡位</param>
		/// <param name="onFinish">下线完毕</param>
		/// <param name="messages">参数</param>
		public override void Usurped(AbsUIState state, System.Action onStart, System.Action onFinish, params object[] messages)
		{
			if (null != onStart) onStart();
			IsAvailable = false;
			Usurped(state, messages);
			IsAvailable = true;
			if (null != onFinish) onFinish();
		}
		/// <summary>
		/// 进入状态，暂停上一状态，切换到本状态
		/// </summary>
		/// <param name="state">上一状态</param>
		/// <param name="onStart">被镇压</param>
		/// <param name="onFinish">镇压结束</param>
		/// <param name="messages">参数</param>
		public override void Suppress(AbsUIState state, System.Action onStart, System.Action onFinish, params object[] messages)
		{
			if (null != onStart) onStart();
			IsAvailable = false;
			Suppress(state, messages);
			IsAvailable = true;
			if (null != onFinish) onFinish();
		}
		/// <summary>
		/// 离开本状态，退回上一状态
		/// </summary>
		/// <param name="state">下一状态</param>
		/// <param name="onStart">镇压</param>
		/// <param name="onFinish">镇压结束</param>
		/// <param name="messages">参数</param>
		public override void Suppressed(AbsUIState state, System.Action onStart, System.Action onFinish, params object[] messages)
		{
			if (null != onStart) onStart();
			IsAvailable = false;
			Suppressed(state, messages);
			IsAvailable = true;
			if (null != onFinish) onFinish();
		}

		/// <summary>
		/// 进入状态，进行切换
		/// </summary>
		/// <param name="state">上一状态</param>
		/// <param name="messages">参数</param>
		public abstract void Usurp(AbsUIState state, params object[] messages);
		/// <summary>
		/// 离开本状态，进行切换
		/// </summary>
		/// <param name="state">下一状态</param>
		/// <param name="messages">参数</param>
		public abstract void Usurped(AbsUIState state, params object[] messages);
		/// <summary>
		/// 进入状态，暂停上一状态，切换到本状态
		/// </summary>
		/// <param name="state">上一状态</param>
		/// <param name="messages">参数</param>
		public abstract void Suppress(AbsUIState state, params object[] messages);
		/// <summary>
		/// 离开本状态，退回上一状态
		/// </summary>
		/// <param name="state">下一状态</param>
		/// <param name="messages">参数</param>
		public abstract void Suppressed(AbsUIState state, params object[] messages);
	}

	/// <summary>
	/// 协程UI状态
	/// </summary>
	public abstract class AbsCoroutineUIState : AbsUIState
	{
		protected Coroutine StartCoroutine(IEnumerator routine) { return SingletonScript<Handler>.Instance.StartCoroutine(routine); }

		/// <summary>
		/// 开始一个协程进行切换
		/// </summary>
		/// <param name="state">上一状态</param>
		/// <param name="onStart">被篡位</param>
		/// <param name="onFinish">上线完毕</param>
		/// <param name="messages">参数</param>
		public override void Usurp(AbsUIState state, System.Action onStart, System.Action onFinish, params object[] messages)
		{
			SingletonScript<Handler>.Instance.StartCoroutine(this.UsurpC(state, onStart, onFinish, messages));
		}
		/// <summary>
		/// 开始一个协程进行切换
		/// </summary>
		/// <param name="state">上一状态</param>
		/// <param name="onStart">被篡位</param>
		/// <param name="onFinish">上线完毕</param>
		/// <param name="messages">参数</param>
		protected virtual IEnumerator UsurpC(AbsUIState state, System.Action onStart, System.Action onFinish, params object[] messages)
		{
			if (null != onStart) onStart();
			if (state != null && state.LastState != this)
			{
				LastState = state;
			}
			IsAvailable = false;
			IEnumerator coroutine = Usurp(state, messages);
			while (coroutine.MoveNext())
			{
				yield return coroutine.Current;
			}
			IsAvailable = true;
			if (null != onFinish) onFinish();
		}
		/// <summary>
		/// 开始一个协程进行切换
		/// </summary>
		/// <param name="nextState">下一状态</param>
		/// <param name="onStart">篡位</param>
		/// <param name="onFinish">下线完毕</param>
		/// <param name="messages">参数</param>
		public override void Usurped(AbsUIState nextState, System.Action onStart, System.Action onFinish, params object[] messages)
		{
			SingletonScript<Handler>.Instance.StartCoroutine(this.UsurpedC(nextState, onStart, onFinish, messages));
		}
		/// <summary>
		/// 开始一个协程进行切换
		/// </summary>
		/// <param name="nextState">下一状态</param>
		/// <param name="onStart">篡位</param>
		/// <param name="onFinish">下线完毕</param>
		/// <param name="messages">参数</param>
		protected virtual IEnumerator UsurpedC(AbsUIState nextState, System.Action onStart, System.Action onFinish, params object[] messages)
		{
			if (null != onStart) onStart();
			IsAvailable = false;
			IEnumerator coroutine = Usurped(nextState, messages);
			while (coroutine.MoveNext())
			{
				yield return coroutine.Current;
			}
			IsAvailable = true;
			if (null != onFinish) onFinish();
		}
		/// <summary>
		/// 开始一个协程进行切换
		/// </summary>
		/// <param name="state">上一状态</param>
		/// <param name="onStart">被镇压</param>
		/// <param name="onFinish">镇压结束</param>
		/// <param name="messages">参数</param>
		public override void Suppress(AbsUIState state, System.Action onStart, System.Action onFinish, params object[] messages)
		{
			SingletonScript<Handler>.Instance.StartCoroutine(this.SuppressC(state, onStart, onFinish, messages));
		}
		/// <summary>
		/// 开始一个协程进行切换
		/// </summary>
		/// <param name="state">上一状态</param>
		/// <param name="onStart">被镇压</param>
		/// <param name="onFinish">镇压结束</param>
		/// <param name="messages">参数</param>
		protected virtual IEnumerator SuppressC(AbsUIState state, System.Action onStart, System.Action onFinish, params object[] messages)
		{
			if (null != onStart) onStart();
			if (state != null && state.LastState != this)
			{
				LastState = state;
			}
			IsAvailable = false;
			IEnumerator coroutine = Suppress(state, messages);
			while (coroutine.MoveNext())
			{
				yield return coroutine.Current;
			}
			IsAvailable = true;
			if (null != onFinish) onFinish();
		}
		/// <summary>
		/// 开始一个协程进行切换
		/// </summary>
		/// <param name="nextState">下一状态</param>
		/// <param name="onStart">镇压</param>
		/// <param name="onFinish">镇压结束</param>
		/// <param name="messages">参数</param>
		public override void Suppressed(AbsUIState nextState, System.Action onStart, System.Action onFinish, params object[] messages)
		{
			SingletonScript<Handler>.Instance.StartCoroutine(this.SuppressedC(nextState, onStart, onFinish, messages));
		}
		/// <summary>
		/// 开始一个协程进行切换
		/// </summary>
		/// <param name="nextState">下一状态</param>
		/// <param name="onStart">镇压</param>
		/// <param name="onFinish">镇压结束</param>
		/// <param name="messages">参数</param>
		protected virtual IEnumerator SuppressedC(AbsUIState nextState, System.Action onStart, System.Action onFinish, params object[] messages)
		{
			if (null != onStart) onStart();
			IsAvailable = false;
			IEnumerator coroutine = Suppressed(nextState, messages);
			while (coroutine.MoveNext())
			{
				yield return coroutine.Current;
			}
			IsAvailable = true;
			if (null != onFinish) onFinish();
		}

		/// <summary>
		/// 进入状态，进行切换。
		/// </summary>
		/// <param name="state">上一状态</param>
		/// <param name="messages">参数</param>
		/// <returns>协程</returns>
		public abstract IEnumerator Usurp(AbsUIState state, params object[] messages);
		/// <summary>
		/// 离开本状态，进行切换。
		/// </summary>
		/// <param name="state">下一状态</param>
		/// <param name="messages">参数</param>
		/// <returns>协程</returns>
		public abstract IEnumerator Usurped(AbsUIState state, params object[] messages);
		/// <summary>
		/// 进入状态，暂停上一状态，切换到本状态。
		/// </summary>
		/// <param name="state">上一状态</param>
		/// <param name="messages">参数</param>
		/// <returns>协程</returns>
		public abstract IEnumerator Suppress(AbsUIState state, params object[] messages);
		/// <summary>
		/// 离开本状态，退回上一状态。
		/// </summary>
		/// <param name="state">下一状态</param>
		/// <param name="messages">参数</param>
		/// <returns>协程</returns>
		public abstract IEnumerator Suppressed(AbsUIState state, params object[] messages);
	}
}
