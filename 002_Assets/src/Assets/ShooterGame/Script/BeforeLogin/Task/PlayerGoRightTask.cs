/// <summary>
/// 去右边(下一个)掩体.
/// </summary>
public class PlayerGoRightTask : AbsPlayerTask
{
	public override void OnProccess()
	{
		IBlindage blindage = Player.CurrentBlindage;
		// Nothing happens without a current cover or one after it; otherwise the player goes to
		// NextBlindage.
		if (blindage != null && blindage.NextBlindage != null)
		{
			Player.ChangeState(CombatantStateType.Goto, blindage.NextBlindage);
		}
	}
}
