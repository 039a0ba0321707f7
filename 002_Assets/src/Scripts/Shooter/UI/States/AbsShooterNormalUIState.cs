using Jalrinor.UI;
using Jalrinor.Tasks;
using Jalrinor.Cs;
/// <summary>
/// 射击抽象策略玩家界面状态
/// </summary>
public abstract class AbsShooterNormalUIState : AbsNormalUIState
{
	protected AbsShooterNormalUIState ()
	{
	}
	
	/// <summary>
	/// 强占在指定的消息
	/// </summary>
	/// <param name='state'>
	/// 被占用的状态
	/// </param>
	/// <param name='messages'>
	///  message数组被传递到这
	/// </param>
	public override void Suppress (AbsUIState state, params object[] messages)
	{
		Usurp (state, messages);
	}
	
	/// <summary>
	/// 强占消息
	/// </summary>
	/// <param name='state'>
	/// 被占用的状态
	/// </param>
	/// <param name='messages'>
	/// 该message数组被传递到这
	/// </param>
	public override void Suppressed (AbsUIState state, params object[] messages)
	{
		Usurped (state, messages);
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
