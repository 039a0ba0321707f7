/*
 * Shows a toast's text on one label and disables the label when the toast is hidden. In this file
 * the base name UIToaster resolves to the global class below, because a type in the enclosing
 * namespace wins over a using import; that class only derives from Jalrinor.UI.UIToaster.
 */
using Jalrinor.UI;

/// <summary>
/// 提示消息显示在一个UILabel上, 到时隐藏.
/// </summary>
public class ShooterToaster : UIToaster
{
	public UILabel label;

	public override void OnShow(UIToastEvent uiToastEvent)
	{
		label.text = uiToastEvent.content;
		label.enabled = true;
	}

	public override void OnHide(UIToastEvent uiToastEvent)
	{
		label.enabled = false;
	}
}

/// <summary>
/// 不引用Jalrinor.UI的文件所见的提示器: 与Jalrinor.UI.UIToaster同一个.
/// </summary>
public abstract class UIToaster : Jalrinor.UI.UIToaster
{
}
