/*
 * UI state keyed STATE_DAILYREWARD for dailyreward_01panel, and it reports that the feature view
 * is not to be shown. After the base dialog entry has yielded all its steps, it resets the reward
 * adapter, logs the open with the available day and checks the network.
 */
using System.Collections;
using System.Collections.Generic;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Ih;
using Jalrinor.NGUI;
using Jalrinor.NGUI.Tools;
using Jalrinor.Tasks;
using Jalrinor.UI;
using UnityEngine;
using Jalrinor.Res;
public class DailyRewardState : AbsShooterDialogCoroutineUIState
{
	public override IEnumerator Usurp(AbsUIState state, params object[] messages)
	{
		IEnumerator usurp = base.Usurp(state, messages);
		while (usurp.MoveNext())
		{
			yield return usurp.Current;
		}
		GameObjectPool.Instance.FindComponent<DailyRewardAdapter>("_UI").Reset();
		Singleton<FlurryLogger>.Instance.DailyBonus_Open(ShooterDailyBonus.Instance.GetAvailableDay());
		// The panel stays open without a network; the toast is only a warning and nothing returns
		// early.
		if(!Platform.IsNetworkOk())
		{
			SingletonScript<UIToaster>.Instance.Toast("Check your network");
		}
	}

	public override bool IsShowFeatureView()
	{
		return false;
	}

	public override string GoName()
	{
		return "dailyreward_01panel";
	}

	public override string Key()
	{
		return "STATE_DAILYREWARD";
	}
}
