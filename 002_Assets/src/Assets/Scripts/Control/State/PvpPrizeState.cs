/*
 * Dialog state for the weekly prize panel; once the base entry coroutine has finished, it resets
 * the pooled PvpRewardAdapter so the adapter starts fresh on each entry.
 */
using System.Collections;
using Jalrinor;

public class PvpPrizeState : AbsShooterDialogCoroutineUIState
{
	public override bool IsShowFeatureView()
	{
		return false;
	}

	public override IEnumerator Usurp(Jalrinor.UI.AbsUIState state, params object[] messages)
	{
		IEnumerator baseUsurp = base.Usurp(state, messages);
		while (baseUsurp.MoveNext())
		{
			yield return baseUsurp.Current;
		}
		GameObjectPool.Instance.FindComponent<PvpRewardAdapter>("PvpRewardAdapter").Reset();
	}

	public override string GoName()
	{
		return "weeklyprize_01panel";
	}

	public override string Key()
	{
		return "STATE_PVP_PRIZE";
	}
}
