/// <summary>
/// 去左边(上一个)掩体.
/// </summary>
public class PlayerGoLeftTask : AbsPlayerTask
{
	public override void OnProccess()
	{
		IBlindage blindage = Player.CurrentBlindage;
		// Nothing happens without a current cover or one before it; otherwise the player goes to
		// LastBlindage.
		if (blindage != null && blindage.LastBlindage != null)
		{
			Player.ChangeState(CombatantStateType.Goto, blindage.LastBlindage);
		}
	}
}
