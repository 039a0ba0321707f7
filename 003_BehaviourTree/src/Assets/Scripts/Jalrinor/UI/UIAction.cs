namespace Jalrinor.UI
{
	/// <summary>
	/// UI事件类型。
	/// </summary>
	public enum UIAction
	{
		OpenScene,
		ShowPanel,
		HidePanel,
		ShowPopup,
		HidePopup
	}
}
