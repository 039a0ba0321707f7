/// <summary>
/// 立即躲回掩体(蹲下优先级低, 瞄准或射击中要重启状态).
/// </summary>
public class PlayerCrouchTask : AbsPlayerTask
{
	public override void OnProccess()
	{
		Player.RestartWithState(CombatantStateType.Crouch);
	}
}
