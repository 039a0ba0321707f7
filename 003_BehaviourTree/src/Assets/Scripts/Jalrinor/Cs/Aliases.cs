// 同一框架的其他命名空间名称: 子类共享Jalrinor.Cs的同一实例.
namespace Yx.Cs
{
	/// <summary>
	/// Adds no members; Instance resolves to the static field of the Jalrinor.Cs base closed over
	/// the same T.
	/// </summary>
	public class Singleton<T> : Jalrinor.Cs.Singleton<T> where T : new() { }
	public class SingletonScript<T> : Jalrinor.Cs.SingletonScript<T> where T : UnityEngine.MonoBehaviour { }
	public class SwitchMessage<TKey, TResult> : Jalrinor.Cs.SwitchMessage<TKey, TResult>
	{
		/// <summary>
		/// Constructors are not inherited, so this one only forwards its arguments to the base.
		/// </summary>
		public SwitchMessage(TKey key, params object[] messages) : base(key, messages) { }
	}
}

namespace Cs
{
	public class Singleton<T> : Jalrinor.Cs.Singleton<T> where T : new() { }
	public class SingletonScript<T> : Jalrinor.Cs.SingletonScript<T> where T : UnityEngine.MonoBehaviour { }
}

public class SingletonScript<T> : Jalrinor.Cs.SingletonScript<T> where T : UnityEngine.MonoBehaviour { }
