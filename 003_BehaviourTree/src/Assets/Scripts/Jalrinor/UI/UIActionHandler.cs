/*
 * Routes UI events raised by UIEvent components. A lazily resolved singleton on the "_UI" object
 * first offers each action to its listeners. If none reports the action handled, it loads a scene
 * or toggles a pooled object by default. Presses only reach subscribers.
 */
using UnityEngine;
using Jalrinor.GameObjects;
using Jalrinor.Components;
using Jalrinor.Scenes;
using Jalrinor.UI;

/// <summary>
/// UI事件代理。
/// </summary>
public class UIActionHandler : MonoBehaviour
{
	/// <summary>
	/// 实例静态属性。
	/// </summary>
	private static UIActionHandler sUIActionHandler;

	/// <summary>
	/// 当触发UI事件时回调。
	/// </summary>
	/// <param name="uiAction">UI事件类型。</param>
	/// <param name="actionValue">事件值。</param>
	/// <param name="uiEvent">UI事件脚本。</param>
	/// <returns>true:事件已处理，不再执行默认处理。false:继续执行默认处理。</returns>
	public delegate bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent);
	/// <summary>
	/// 按下时回调。
	/// </summary>
	/// <param name="go">被按下的对象。</param>
	/// <param name="pressed">是否按下。</param>
	public delegate void OnPressed(GameObject go, bool pressed);
	/// <summary>
	/// 定义事件代理对象。
	/// </summary>
	private OnHandleAction handleAction;
	/// <summary>
	/// 定义按下代理对象。
	/// </summary>
	private OnPressed pressedHandler;
	/// <summary>
	/// 触发事件时发生。
	/// </summary>
	public event OnHandleAction onHandleAction
	{
		// Synchronized locks this instance for the whole accessor, so concurrent add and remove
		// calls cannot interleave their read-combine-write of the delegate field.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add
		{
			handleAction = (OnHandleAction)System.Delegate.Combine(handleAction, value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove
		{
			handleAction = (OnHandleAction)System.Delegate.Remove(handleAction, value);
		}
	}
	/// <summary>
	/// 按下时发生。
	/// </summary>
	public event OnPressed onPressed
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add
		{
			pressedHandler = (OnPressed)System.Delegate.Combine(pressedHandler, value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove
		{
			pressedHandler = (OnPressed)System.Delegate.Remove(pressedHandler, value);
		}
	}
	/// <summary>
	/// 实例静态属性。
	/// </summary>
	public static UIActionHandler Instance
	{
		get
		{
			// Taken only while no instance is cached, e.g. before any Awake: the "_UI" object is
			// found or created and the component is obtained from it through ComponentHelper.
			if (sUIActionHandler == null)
			{
				GameObject go = GameObjectHelper.FindOrNew(UIUtils.UI);
				sUIActionHandler = ComponentHelper.Get<UIActionHandler>(go);
			}
			return sUIActionHandler;
		}
	}

	/// <summary>
	/// 挂载时设置实例。
	/// </summary>
	void Awake()
	{
		// Overwrites any earlier instance, so the most recently awoken handler is the one Instance
		// returns.
		sUIActionHandler = this;
	}

	/// <summary>
	/// 按下类型抛出事件。
	/// </summary>
	/// <param name="go">被按下的对象。</param>
	/// <param name="pressed">是否按下。</param>
	public void HandlePressed(GameObject go, bool pressed)
	{
		// Presses have no default handling; without subscribers this does nothing.
		if (pressedHandler != null)
		{
			pressedHandler(go, pressed);
		}
	}

	/// <summary>
	/// 触发UI事件。
	/// </summary>
	/// <param name="uiAction">UI事件类型。</param>
	/// <param name="actionValue">事件值。</param>
	/// <param name="uiEvent">UI事件脚本。</param>
	public void HandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
	{
		// GameObjectPool实例对象。
		GameObjectPool gameObjectPool = GameObjectPool.Instance;
		// 判断监听是否已处理。
		bool handled = false;
		if (handleAction != null)
		{
			// All subscribers run in subscription order, but only the last one's return value
			// reaches handled, so an earlier listener returning true does not stop the default
			// branch.
			handled = handleAction(uiAction, actionValue, uiEvent);
		}
		// 如果监听没有处理。
		if (!handled)
		{
			// Action types not listed here get no default reaction.
			switch (uiAction)
			{
				// 打开场景。
				case UIAction.OpenScene:
					SceneManager.Instance.LoadLevelAsync(actionValue, this);
					break;
				// 显示面板。
				case UIAction.ShowPanel:
					// For panels and popups actionValue names an object in GameObjectPool; show
					// and hide set it and all its children active or inactive, and popups behave
					// exactly like panels.
					gameObjectPool.Find(actionValue).SetActiveRecursively(true);
					break;
				// 隐藏面板。
				case UIAction.HidePanel:
					gameObjectPool.Find(actionValue).SetActiveRecursively(false);
					break;
				// 显示弹出面板。
				case UIAction.ShowPopup:
					gameObjectPool.Find(actionValue).SetActiveRecursively(true);
					break;
				// 隐藏弹出面板。
				case UIAction.HidePopup:
					gameObjectPool.Find(actionValue).SetActiveRecursively(false);
					break;
			}
		}
	}
}
