/*
 * Dialog UI state for the special-sale panel: it fills the panel from the weapon passed as the
 * first message, runs the base show sequence, then logs how many hours the offer has left.
 */
using System.Collections;
using System.Collections.Generic;
using static Adunion4Unity;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.UI;
using Jalrinor.Excel;
using Jalrinor;
using Platform = AdUnionPlugin.Platform;
using Message = P4Client.Message;

public class SpecialSaleState : AbsShooterDialogCoroutineUIState
{
	object[] msgs;

	public override bool IsShowFeatureView ()
	{
		return false;
	}

	public override ShowType GetShowType ()
	{
		return ShowType.Scale;
	}

	public override IEnumerator Usurp(AbsUIState state, params object[] messages)
	{
		// Kept so that Suppress redraws the panel with the weapon given to Usurp, not with its own
		// messages.
		msgs = messages;
		SpecialSaleAdapter specialSaleAdapter = GameObjectPool.Instance.FindComponent<SpecialSaleAdapter> ("SpecialSaleAdapter");
		specialSaleAdapter.Show ((WeaponInfo)messages [0]);
		IEnumerator baseUsurp = base.Usurp (state, msgs);
		// Forwards each step of the base coroutine, so the offer is logged only after the base
		// sequence ends.
		while (baseUsurp.MoveNext ())
			yield return baseUsurp.Current;

		BgTimer.BgTimerItem item = GameObjectPool.Instance.FindComponent<SpecialSaleAdapter> ("SpecialSaleAdapter").item;
		// Nothing is logged when the adapter has no timer item.
		if (null != item) {
			// The cast truncates toward zero, so 5 h 40 min left logs 5.
			System.TimeSpan span = item.time - System.DateTime.UtcNow;
			FlurryLogger.Instance.LimitedOffer_Open ((int)span.TotalHours);
		}
	}

	public override IEnumerator Suppress(AbsUIState state, params object[] messages)
	{
		GameObjectPool.Instance.FindComponent<SpecialSaleAdapter> ("SpecialSaleAdapter").Show ((WeaponInfo)msgs [0]);
		IEnumerator baseSuppress = base.Suppress (state, msgs);
		while (baseSuppress.MoveNext ())
			yield return baseSuppress.Current;
	}

	public override string GoName ()
	{
		return "specialsale_01panel";
	}

	public override string Key()
	{
		return "STATE_SPECIALSALE";
	}
}
