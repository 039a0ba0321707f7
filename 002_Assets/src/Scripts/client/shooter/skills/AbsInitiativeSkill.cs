/*
 * Abstract base class that adds nothing to AbsSkill; HealSkill and RpgSkill derive from it.
 */
using UnityEngine;
namespace Jalrinor.Shooter.Skills
{
    /// <summary>
    /// 技能里的抽象类
    /// </summary>
	public abstract class AbsInitiativeSkill : AbsSkill
    {
        protected AbsInitiativeSkill()
        {

        }
    }
}
