/*
 * Dispatches on the types in a message array through chained calls. Each Case tests the leading
 * messages against its type arguments and runs its handler on a match, and Default runs only if no
 * earlier Case matched, so it belongs last. Unlike a switch, every matching Case runs; in
 * ResultSwitch the last match sets result.
 */
using System;
using System.Collections;
using Jalrinor.Cs;
using Jalrinor.Shooter.Messages;

/// <summary>
/// 消息按类型分支: 所有匹配的Case都执行, 都不匹配时执行Default.
/// </summary>
public static class ShooterMessageHelper
{
	public class TypeSwitch<TR>
	{
		protected readonly object[] messages;
		protected bool matched;
		public TR result;

		public TypeSwitch(object[] messages)
		{
			// Null messages become an empty array, so no Case matches and Default runs.
			this.messages = messages ?? new object[0];
		}

		/// <summary>
		/// Matches a prefix, so extra messages are ignored. A null message never matches because
		/// IsInstanceOfType is false for null. Example: {"a", 3} matches Case&lt;string&gt; and
		/// Case&lt;string, int&gt; but not Case&lt;int&gt;.
		/// </summary>
		protected bool Match(params Type[] types)
		{
			if (messages.Length < types.Length)
			{
				return false;
			}
			for (int i = 0; i < types.Length; i++)
			{
				if (!types[i].IsInstanceOfType(messages[i]))
				{
					return false;
				}
			}
			matched = true;
			return true;
		}
	}

	public class TypeSwitch : TypeSwitch<object>
	{
		public TypeSwitch(object[] messages) : base(messages) { }

		public TypeSwitch Case<T1>(Action<T1> action)
		{
			if (Match(typeof(T1)))
			{
				action((T1)messages[0]);
			}
			return this;
		}

		public TypeSwitch Case<T1, T2>(Action<T1, T2> action)
		{
			if (Match(typeof(T1), typeof(T2)))
			{
				action((T1)messages[0], (T2)messages[1]);
			}
			return this;
		}

		public TypeSwitch Default(Action action)
		{
			if (!matched)
			{
				action();
			}
			return this;
		}
	}

	public class ResultSwitch<TR> : TypeSwitch<TR>
	{
		public ResultSwitch(object[] messages) : base(messages) { }

		public ResultSwitch<TR> Case<T1>(Func<T1, TR> func)
		{
			if (Match(typeof(T1)))
			{
				result = func((T1)messages[0]);
			}
			return this;
		}

		public ResultSwitch<TR> Default(Func<TR> func)
		{
			if (!matched)
			{
				result = func();
			}
			return this;
		}
	}

	public class CoroutineSwitch : ResultSwitch<IEnumerator>
	{
		public CoroutineSwitch(object[] messages) : base(messages) { }

		public IEnumerator coroutine { get { return result; } }

		/// <summary>
		/// Hides the base Case so that it keeps returning CoroutineSwitch for chaining; Default
		/// still returns ResultSwitch&lt;IEnumerator&gt;, whose result holds the same coroutine.
		/// </summary>
		public new CoroutineSwitch Case<T1>(Func<T1, IEnumerator> func)
		{
			base.Case(func);
			return this;
		}
	}

	public static TypeSwitch OnType(params object[] messages)
	{
		return new TypeSwitch(messages);
	}

	public static ResultSwitch<TR> OnType<TR>(params object[] messages)
	{
		return new ResultSwitch<TR>(messages);
	}

	public static CoroutineSwitch OnTypeC(params object[] messages)
	{
		return new CoroutineSwitch(messages);
	}

	public static SwitchMessage<MessageType, T> OnMessage<T>(MessageType messageType, params object[] messages)
	{
		return new SwitchMessage<MessageType, T>(messageType, messages);
	}
}
