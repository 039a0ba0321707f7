/*
 * Base for immediate tasks that caches the shared object pool and forwards task submission and UI
 * state changes to the task manager and UI manager singletons.
 */
using UnityEngine;
using Jalrinor.Tasks;
using Jalrinor.Cs;
using Caldafen.Gcm;

public abstract class AbsShooterNormalTask:AbsNormalTask
{
	public GameObjectPool goPool;
	
	public AbsShooterNormalTask():base(){
		goPool = GameObjectPool.Instance;
	}
	
	public virtual void Submit(ITask task){
		Singleton<TaskManager>.Instance.Submit(task);
	}
	
	public virtual void ChangeState(string name, params object[] messages){
		SingletonScript<ShooterUIManager>.Instance.Next(name, null, null, null, null, true, messages);
	}
	
	public virtual void BackState(){
		SingletonScript<ShooterUIManager>.Instance.Last();
	}
}
