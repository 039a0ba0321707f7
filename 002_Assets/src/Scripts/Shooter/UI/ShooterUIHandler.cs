/*
 * Base class for UI screens. It subscribes to the shared UI action handler from Awake until
 * OnDestroy, and it provides helpers to submit tasks and move the UI manager forward or back a
 * state.
 */
using UnityEngine;
using Jalrinor.Events;
using Jalrinor.UI;
using Jalrinor.Tasks;
using Jalrinor.Cs;

public class ShooterUIHandler : MonoBehaviour 
{

	public virtual void Awake () 
	{
		UIActionHandler.Instance.onHandleAction += OnHandleAction;
	}

	private void OnDestroy()
	{
		UIActionHandler.Instance.onHandleAction -= OnHandleAction;
	}	

	/// <summary>
	/// Subclasses override this to handle actions; the base version handles nothing and returns
	/// false.
	/// </summary>
	public virtual bool OnHandleAction(UIAction uiAction,string actionValue,UIEvent uiEvent)
	{
		return false;	
	}
	
	public virtual void Submit(ITask task)
	{
		Singleton<TaskManager>.Instance.Submit(task);
	}
	
	public virtual void ChangeState(string name,params object[] messages)
	{
		SingletonScript<ShooterUIManager>.Instance.Next(name,null,null,null,null,true,messages);
	}
	
	public virtual void BackState()
	{
		SingletonScript<ShooterUIManager>.Instance.Last();
	}
}
