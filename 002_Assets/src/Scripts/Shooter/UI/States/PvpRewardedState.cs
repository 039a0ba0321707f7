/*
 * Dialog state STATE_PVP_REWARDED for pvpreward3_dialogpanel, shown immediately and without the
 * feature view. A TipsDialog.Message among the messages is shown in PvpRewardedTipsDialog before
 * the base Usurp runs.
 */
using Dev;
using System.Collections;
using Jalrinor.UI;

public class PvpRewardedState : AbsShooterDialogCoroutineUIState
{
	override public bool IsShowFeatureView() {
		return false;
	}
	
	override public IEnumerator Usurp(AbsUIState state, params object[] messages) {
		ShooterMessageHelper.OnType (messages).Case<TipsDialog.Message>(message => {
			GameObjectPool.Instance.FindComponent<TipsDialog>("PvpRewardedTipsDialog").Show(message);
		});
		yield return StartCoroutine(base.Usurp(state, messages));
	}
	
	override public string GoName()
	{
		return "pvpreward3_dialogpanel";
	}

	override public string Key()
	{
		return "STATE_PVP_REWARDED";
	}
	
	/// <summary>
	/// Always null when read, and assignments still go to the base property.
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
		return AbsShooterDialogCoroutineUIState.ShowType.Immediately;
	}
}
