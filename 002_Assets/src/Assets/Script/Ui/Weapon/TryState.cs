/*
 * Dialog UI state for the try panel: it shows the weapon passed as the first message, then runs
 * the base show sequence.
 */
using System.Collections;
using static Adunion4Unity;
using UnityEngine;
using Jalrinor.UI;
using Game;

public class TryState : AbsShooterDialogCoroutineUIState
{
	public override bool IsShowFeatureView ()
	{
		return true;
	}
	
	public override ShowType GetShowType ()
	{
		return ShowType.Scale;
	}
	
	public override IEnumerator Usurp(AbsUIState state, params object[] messages)
	{
		TryAdapter tryAdapter = GameObjectPool.Instance.FindComponent<TryAdapter> ("TryAdapter");
		// If the first message is not a WeaponInfo, the cast fails before the base sequence
		// starts.
		tryAdapter.Show ((Jalrinor.Excel.WeaponInfo)messages [0]);
		IEnumerator baseUsurp = base.Usurp (state, messages);
		while (baseUsurp.MoveNext ())
			yield return baseUsurp.Current;
	}
	
	public override string GoName ()
	{
		return "try_01panel";
	}

	public override string Key()
	{
		return "STATE_TRY";
	}
}
