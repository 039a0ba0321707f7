/*
 * Dialog state STATE_CHEST_REWARD5 for chestreward5_dialogpanel, shown immediately with the
 * feature view. The shop moves here after a purchase, and entering only runs the base Usurp
 * coroutine.
 */
using Dev;
using System.Collections;
using Jalrinor.UI;

public class ChestReward5State : AbsShooterDialogCoroutineUIState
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
		return "chestreward5_dialogpanel";
	}

	override public string Key()
	{
		return "STATE_CHEST_REWARD5";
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
