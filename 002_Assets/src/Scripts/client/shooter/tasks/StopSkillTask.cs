/*
 * Stops the given skill when a task chain reaches this step.
 */
using Jalrinor.Tasks;
using Jalrinor.Shooter.Skills;

public class StopSkillTask : AbsNormalTask
{
	AbsSkill skill;

	public StopSkillTask(AbsSkill skill)
	{
		this.skill = skill;
	}

	public override void OnProccess()
	{
		skill.Stop();
	}
}
