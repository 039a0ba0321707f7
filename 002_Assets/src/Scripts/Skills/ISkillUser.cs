/*
 * Declares skill ownership: availability checks and lookup by integer index, plus adding and
 * removing skills.
 */
namespace Jalrinor.Shooter.Skills
{
    /// <summary>
    /// 技能使用者
    /// </summary>
    public interface ISkillUser
    {
        bool IsSkillAvailable(int skillIndex);
        AbsSkill GetSkill(int skillIndex);
        void AddSkill(AbsSkill skill);
        void RemoveSkill(AbsSkill skill);
    }
}
