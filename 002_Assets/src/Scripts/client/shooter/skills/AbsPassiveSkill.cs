/*
 * Abstract base class that adds nothing to AbsSkill, used by the stat-modifying skills.
 */
using UnityEngine;
namespace Jalrinor.Shooter.Skills
{
    /// <summary>
    /// 技能里的抽象类
    /// </summary>
    public abstract class AbsPassiveSkill : AbsSkill
    {
        protected AbsPassiveSkill()
        {
        }
    }
}
