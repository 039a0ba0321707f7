/*
 * Handles NGUI's OnClick message on this object: subscribers get the clicked object and obj first,
 * then the base UIEvent runs its action through DoAction.
 */
using System;
using UnityEngine;
using Jalrinor.UI;

/// <summary>
/// 按钮点击: 通知onClick(按钮, obj), 再执行UIEvent的动作.
/// </summary>
public class NGUIClick : UIEvent
{
	public object obj;

	public event Action<GameObject, object> onClick;

	public void ClearListener()
	{
		onClick = null;
	}

	void OnClick()
	{
		if (onClick != null)
		{
			onClick(gameObject, obj);
		}
		DoAction();
	}
}
