/*
 * Adds a negative-button label to the tips dialog: the message carries that text, and Show fills
 * the base dialog before setting the label.
 */
using System;

/// <summary>
/// 二选一对话框: 提示对话框加上否定按钮(关闭按钮)的文字.
/// </summary>
public class ChoiceDialog : TipsDialog
{
	public new class Message : TipsDialog.Message
	{
		public string negative;

		public Message(string icon, string title, string content, string positive, string negative, Action onPositive, Action onNegative)
			: base(icon, title, content, positive, onPositive, onNegative)
		{
			this.negative = negative;
		}
	}

	public UILabel negativeLabel;

	public void Show(Message message)
	{
		base.Show(message);
		NGUIRes.SetText(negativeLabel, message.negative);
	}
}
