/*
 * Two buttons stand for one switch. Clicking the visible button hides it and shows the other one,
 * then raises Off after the on-button or On after the off-button. Which button shows at first is
 * left as the scene sets it.
 */
using System;
using UnityEngine;

/// <summary>
/// 开关: 开着时显示onButton(点击关闭, 发Off), 关着时显示offButton(点击打开, 发On).
/// </summary>
public class YxUIToggle : MonoBehaviour
{
	public NGUIClick onButton;
	public NGUIClick offButton;

	public event Action On;
	public event Action Off;

	void Awake()
	{
		onButton.onClick += OnClick;
		offButton.onClick += OffClick;
	}

	public void OnClick(GameObject go, object obj)
	{
		Show(false);
		if (Off != null)
		{
			Off();
		}
	}

	public void OffClick(GameObject go, object obj)
	{
		Show(true);
		if (On != null)
		{
			On();
		}
	}

	private void Show(bool on)
	{
		onButton.gameObject.SetActiveRecursively(on);
		offButton.gameObject.SetActiveRecursively(!on);
	}
}
