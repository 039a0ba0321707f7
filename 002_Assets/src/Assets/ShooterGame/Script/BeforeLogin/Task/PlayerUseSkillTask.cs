/// <summary>
/// 使用第index个技能(有且冷却好, 有数量时).
/// </summary>
public class PlayerUseSkillTask : AbsPlayerTask
{
	int index;

	public PlayerUseSkillTask(int index)
	{
		this.index = index;
	}

	public override void OnProccess()
	{
		// The task is skipped when slot index has no skill or IsSkillAvailable is false; otherwise
		// the skill is passed along with UseSkill.
		if (Player.GetSkill(index) != null && Player.IsSkillAvailable(index))
		{
			Player.ChangeState(CombatantStateType.UseSkill, Player.GetSkill(index));
		}
	}
}
