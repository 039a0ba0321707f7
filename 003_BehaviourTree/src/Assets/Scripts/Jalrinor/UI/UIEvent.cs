using UnityEngine;

namespace Jalrinor.UI
{
	/// <summary>
	/// UI事件处理。
	/// </summary>
	public class UIEvent : MonoBehaviour
	{
		/// <summary>
		/// UI事件类型。
		/// </summary>
		public UIAction uiAction;
		/// <summary>
		/// 事件值。
		/// </summary>
		public string actionValue;

		/// <summary>
		/// 触发事件。
		/// </summary>
		public void DoAction()
		{
			UIActionHandler.Instance.HandleAction(uiAction, actionValue, this);
		}

		void OnClick()
		{
			DoAction();
		}

		void OnPress(bool pressed)
		{
			UIActionHandler.Instance.HandlePressed(gameObject, pressed);
		}
	}
}
