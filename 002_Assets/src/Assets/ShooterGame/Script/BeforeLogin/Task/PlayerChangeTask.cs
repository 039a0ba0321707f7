/// <summary>
/// Task that switches the player into CombatantStateType.Change when processed.
/// </summary>
public class PlayerChangeTask : AbsPlayerTask
{
	public override void OnProccess()
	{
		Player.ChangeState(CombatantStateType.Change);
	}
}
