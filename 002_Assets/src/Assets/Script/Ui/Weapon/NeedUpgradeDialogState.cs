/*
 * Shows the upgrade-needed tips dialog as a UI state that appears immediately and keeps the
 * feature view visible. Usurp records its messages. For any TipsDialog.Message among them, it
 * shows the pooled TipsDialog under "NeedUpgradeDialog" and then runs the base Usurp. Suppress
 * replays the recorded messages the same way, so Usurp must run first.
 */
using System.Collections;
using static Adunion4Unity;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.UI;
using Platform = AdUnionPlugin.Platform;
using Message = P4Client.Message;

public class NeedUpgradeDialogState : AbsShooterDialogCoroutineUIState
{
	/// <summary>
	/// Set by Usurp for Suppress to reuse; null until Usurp has run.
	/// </summary>
	private object[] msgs;

	public override bool IsShowFeatureView ()
	{
		return true;
	}

	public override ShowType GetShowType ()
	{
		return ShowType.Immediately;
	}

	public override IEnumerator Usurp(AbsUIState state, params object[] messages)
	{
		msgs = messages;

		ShooterMessageHelper.OnType (messages)
			.Case<TipsDialog.Message> ((message) => 
			{
				GameObjectPool.Instance.FindComponent<TipsDialog> ("NeedUpgradeDialog").Show(message);
			});
		
		IEnumerator baseUsurp = base.Usurp (state, messages);
		while (baseUsurp.MoveNext ())
			yield return baseUsurp.Current;
	}

	public override IEnumerator Suppress(AbsUIState state, params object[] messages)
	{
		ShooterMessageHelper.OnType (msgs)
			.Case<TipsDialog.Message> ((message) => 
			{
				GameObjectPool.Instance.FindComponent<TipsDialog> ("NeedUpgradeDialog").Show(message);
			});
		// Passes the recorded messages, not the ones Suppress received.
		IEnumerator baseSuppress = base.Suppress (state, msgs);
		while (baseSuppress.MoveNext ())
			yield return baseSuppress.Current;
	}

	public override string GoName ()
	{
		return "needupgrade_dialogpanel";
	}

	public override string Key()
	{
		return "STATE_NEEDUPGRADE";
	}
}
