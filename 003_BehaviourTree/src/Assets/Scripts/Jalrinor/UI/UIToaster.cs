/*
 * Shows short messages one at a time. Events arrive through the EventManager registration or Toast
 * and wait in a list. Each frame Update starts a coroutine for the head of the list unless that
 * head is already on screen. The coroutine shows the message, waits showTime seconds and hides it.
 * Hiding removes the message from the list, so the next one starts on a later frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Events;

namespace Jalrinor.UI
{
	/// <summary>
	/// 提示消息显示器
	/// </summary>
	public abstract class UIToaster : SingletonScript<UIToaster>
	{
		/// <summary>
		/// 提示消息类型
		/// </summary>
		public enum UIToastType
		{
			/// <summary>
			/// 立刻显示，把当前状态隐藏掉，优先显示
			/// </summary>
			Now,
			/// <summary>
			/// 显示，排队，可通过UIToastEvent参数自定义
			/// </summary>
			Queue
		}

		/// <summary>
		/// 提示消息事件
		/// </summary>
		public class UIToastEvent : IEvent
		{
			public string icon;
			public string content;
			/// <summary>
			/// Defaults to Queue, so events that leave it unset wait their turn.
			/// </summary>
			public UIToastType toastType = UIToastType.Queue;
		}

		#region 属性
		/// <summary>
		/// 显示时间
		/// </summary>
		public float showTime = 2f;
		/// <summary>
		/// 锁定的Toast事件
		/// </summary>
		private UIToastEvent uiToastEvent;
		/// <summary>
		/// 消息队列
		/// </summary>
		private List<UIToastEvent> uiToastEvents = new List<UIToastEvent>();
		#endregion

		#region MonoBehaviour
		public virtual void Start()
		{
			EventManager.Instance.Register<UIToastEvent>(this.OnToastEvent);
		}
		public virtual void OnDestroy()
		{
			EventManager.Instance.Unregister<UIToastEvent>(this.OnToastEvent);
		}
		public virtual void Update()
		{
			// 显示队首消息
			if (uiToastEvents.Count > 0 && uiToastEvents[0] != uiToastEvent)
			{
				// Unity runs a new coroutine synchronously up to its first yield, so Show marks
				// this head as current within this frame and later frames start no second
				// coroutine for it.
				UIToastEvent nextEvent = uiToastEvents[0];
				StartCoroutine(Process(nextEvent));
			}
		}
		#endregion

		#region 显示与隐藏
		/// <summary>
		/// 显示
		/// </summary>
		/// <param name="uiToastEvent">toast事件</param>
		public virtual void Show(UIToastEvent uiToastEvent)
		{
			try
			{
				// Set before OnShow, so the event counts as current even if OnShow throws and is
				// only logged.
				this.uiToastEvent = uiToastEvent;
				this.OnShow(uiToastEvent);
			}
			catch (System.Exception e)
			{
				Dev.Log.D(e);
			}
		}
		/// <summary>
		/// 隐藏
		/// </summary>
		/// <param name="uiToastEvent">toast事件</param>
		public virtual void Hide(UIToastEvent uiToastEvent)
		{
			try
			{
				this.OnHide(uiToastEvent);
				lock (uiToastEvents)
				{
					// Cleared only when this is the shown event; hiding another event keeps the
					// current one.
					if (this.uiToastEvent == uiToastEvent)
					{
						this.uiToastEvent = null;
					}
				}
				uiToastEvents.Remove(uiToastEvent);
			}
			catch (System.Exception e)
			{
				Dev.Log.D(e);
			}
		}

		/// <summary>
		/// 显示一段时间后隐藏
		/// </summary>
		/// <param name="uiToastEvent">toast事件</param>
		/// <returns>协程</returns>
		public virtual IEnumerator Process(UIToastEvent uiToastEvent)
		{
			this.Show(uiToastEvent);
			yield return new WaitForSeconds(showTime);
			// Skipped when a Now event already hid this one, so an old timer cannot hide a newer
			// message.
			if (this.uiToastEvent == uiToastEvent)
			{
				this.Hide(uiToastEvent);
			}
		}

		/// <summary>
		/// 显示，子类实现
		/// </summary>
		/// <param name="uiToastEvent">toast事件</param>
		public abstract void OnShow(UIToastEvent uiToastEvent);
		/// <summary>
		/// 隐藏，子类实现
		/// </summary>
		/// <param name="uiToastEvent">toast事件</param>
		public abstract void OnHide(UIToastEvent uiToastEvent);
		#endregion

		/// <summary>
		/// 提示一条消息, 排队显示
		/// </summary>
		/// <param name="msg">消息</param>
		public void Toast(string msg)
		{
			// Only content is set; icon stays null and the type stays Queue.
			OnToastEvent(new UIToastEvent { content = msg });
		}

		#region 事件接收
		/// <summary>
		/// 事件接收
		/// </summary>
		/// <param name="toastEvent">toast事件</param>
		public void OnToastEvent(UIToastEvent toastEvent)
		{
			lock (uiToastEvents)
			{
				switch (toastEvent.toastType)
				{
					case UIToastType.Now:
						// Hides the shown event, possibly null, removing it from the list; the new
						// event then takes the front and Update starts it next frame.
						this.Hide(uiToastEvent);
						uiToastEvents.Insert(0, toastEvent);
						break;
					case UIToastType.Queue:
						uiToastEvents.Add(toastEvent);
						break;
				}
			}
		}
		#endregion
	}
}
