/*
 * Dialog state for the PvP shop panel; it resets the pooled PvpShopAdapter after the base entry
 * coroutine finishes.
 */
using System.Collections;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.UI;

public class PvpShopState : AbsShooterDialogCoroutineUIState
{
	/// <summary>
	/// Fixed back target: whatever opened the shop, this getter returns STATE_PVP and ignores any
	/// stored last state.
	/// </summary>
	public override AbsUIState LastState
	{
		get
		{
			return SingletonScript<ShooterUIManager>.Instance.Get("STATE_PVP");
		}
	}

	public override bool IsShowFeatureView()
	{
		return false;
	}

	public override IEnumerator Usurp(AbsUIState state, params object[] messages)
	{
		IEnumerator baseUsurp = base.Usurp(state, messages);
		while (baseUsurp.MoveNext())
		{
			yield return baseUsurp.Current;
		}
		GameObjectPool.Instance.FindComponent<PvpShopAdapter>("PvpShopAdapter").Reset();
	}

	public override string GoName()
	{
		return "pvpshop_01panel";
	}

	public override string Key()
	{
		return "STATE_PVP_SHOP";
	}
}
