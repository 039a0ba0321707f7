/*
 * A type-keyed event bus: each event type holds one multicast delegate that listeners join and
 * leave, and Post invokes it synchronously.
 */
using System;
using System.Collections.Generic;
using Jalrinor.Cs;

namespace Jalrinor.Events
{
	/// <summary>
	/// 事件标记.
	/// </summary>
	public interface IEvent
	{
	}

	/// <summary>
	/// 事件总线, 按事件类型分发.
	/// </summary>
	public class EventManager : Singleton<EventManager>
	{
		private readonly Dictionary<Type, Delegate> listeners = new Dictionary<Type, Delegate>();

		public void Register<T>(Action<T> listener)
		{
			Delegate d;
			listeners.TryGetValue(typeof(T), out d);
			// Combining with a missing, null entry yields just the new listener.
			listeners[typeof(T)] = Delegate.Combine(d, listener);
		}

		public void Unregister<T>(Action<T> listener)
		{
			Delegate d;
			if (listeners.TryGetValue(typeof(T), out d))
			{
				listeners[typeof(T)] = Delegate.Remove(d, listener);
			}
		}

		public void Post<T>(T e)
		{
			Delegate d;
			// Removing the last listener leaves null in the map, hence the check; dispatch uses
			// the static type T, so listeners for a base type get nothing.
			if (listeners.TryGetValue(typeof(T), out d) && d != null)
			{
				((Action<T>)d)(e);
			}
		}
	}
}

namespace Yx.Events
{
	public class EventManager : Jalrinor.Events.EventManager
	{
	}
}
