/*
 * Base for coroutine-driven shooter UI states. When another state suppresses this one, it runs its
 * own Usurp steps unless the other is a dialog state. It also routes task submission and state
 * changes to the shared TaskManager and ShooterUIManager singletons.
 */
using System.Collections;
using Jalrinor.UI;
using Jalrinor.Tasks;
using Jalrinor.Cs;

/// <summary>
/// 抽象射击机协同UI状态
/// </summary>
public abstract class AbsShooterCoroutineUIState : AbsCoroutineUIState
{
	protected AbsShooterCoroutineUIState ()
	{
	}
	public override IEnumerator Usurped (AbsUIState state, params object[] messages)
	{
		if (state is AbsShooterDialogCoroutineUIState) {
			yield break;
		}
	}

	public override IEnumerator Suppress (AbsUIState state, params object[] messages)
	{
		// Dialog states leave this state as it is, so only a non-dialog state triggers the Usurp
		// sequence.
		if (!(state is AbsShooterDialogCoroutineUIState)) {
			IEnumerator usurp = Usurp (state, messages);
			// Steps Usurp by hand so each value it yields passes out through this coroutine, in
			// order.
			while (usurp.MoveNext ()) {
				yield return usurp.Current;
			}
		}
	}

	public override IEnumerator Suppressed (AbsUIState state, params object[] messages)
	{
		yield return Usurped (state, messages);
	}
	
	/// <summary>
	/// 提交任务
	/// </summary>
	/// <param name='task'>
	/// 任务服务 
	/// </param>
	public virtual void Submit (ITask task)
	{
		Singleton<TaskManager>.Instance.Submit (task);
	}
	
	/// <summary>
	/// 更改 -  Status    
	/// </summary>
	/// <param name='name'>
	/// 状态名 
	/// </param>
	/// <param name='messages'>
	/// 消息参数数组 
	/// </param>
	public virtual void ChangeState (string name, params object[] messages)
	{
		SingletonScript<ShooterUIManager>.Instance.Next (name, null, null, null, null, true, messages);
	}
	
	/// <summary>
	/// 回退 -  Status    
	/// </summary>
	public virtual void BackState ()
	{
		SingletonScript<ShooterUIManager>.Instance.Last ();
	}
}
