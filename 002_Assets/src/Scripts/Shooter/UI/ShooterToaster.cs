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
