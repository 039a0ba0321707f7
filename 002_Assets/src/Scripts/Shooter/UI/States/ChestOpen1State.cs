/*
 * Dialog state STATE_CHEST_OPEN1 for chestopen1_dialogpanel, shown with the scale animation and
 * the feature view. On entry it hides the first reward background and passes any tips message to
 * its own TipsDialog.
 */
using Dev;
using System.Collections;
using Jalrinor.UI;

public class ChestOpen1State : AbsShooterDialogCoroutineUIState
{
	override public bool IsShowFeatureView()
	{
		return true;
	}

	override public IEnumerator Usurp(AbsUIState state, params object[] messages) {
		GameObjectPool.Instance.FindComponent<UISprite>("chestopen1_dialog_reward_bg1").enabled = false;
		ShooterMessageHelper.OnType (messages).Case<TipsDialog.Message>(message => {
			GameObjectPool.Instance.FindComponent<TipsDialog>("ChestOpen1TipsDialog").Show(message);
		});
		// This setup runs before the base Usurp coroutine is started and awaited.
		yield return StartCoroutine(base.Usurp(state, messages));
	}

	override public string GoName()
	{
		return "chestopen1_dialogpanel";
	}

	override public string Key()
	{
		return "STATE_CHEST_OPEN1";
	}
	
	/// <summary>
	/// Reads always return null, while writes still reach the base property.
	/// </summary>
	override public AbsUIState LastState
	{
		get
		{
			return null;
		}
		set
		{
			base.LastState = value;
		}
	}
	
	override public AbsShooterDialogCoroutineUIState.ShowType GetShowType()
	{
		return AbsShooterDialogCoroutineUIState.ShowType.Scale;
	}
}
