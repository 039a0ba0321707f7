/*
 * Dialog state STATE_CHEST_REWARD1 for chestreward1_dialogpanel, shown immediately with the
 * feature view. Entering it only defers to the base Usurp coroutine.
 */
using Dev;
using System.Collections;
using Jalrinor.UI;

public class ChestReward1State : AbsShooterDialogCoroutineUIState
{
	override public bool IsShowFeatureView()
	{
		return true;
	}

	override public IEnumerator Usurp(AbsUIState state, params object[] messages) {
		yield return StartCoroutine(base.Usurp(state, messages));
	}

	override public string GoName()
	{
		return "chestreward1_dialogpanel";
	}

	override public string Key()
	{
		return "STATE_CHEST_REWARD1";
	}
	
	/// <summary>
	/// Reading gives null, and the setter only updates the base.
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
