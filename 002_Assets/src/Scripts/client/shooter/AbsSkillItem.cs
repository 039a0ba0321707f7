/*
 * Base for items that carry a skill and act when a skill user calls Use.
 */
using Jalrinor.Cs;
using UnityEngine;
using Jalrinor.Shooter.Skills;
public abstract class AbsSkillItem : AbsItem
{
    public AbsSkill skill;

    public abstract void Use(ISkillUser user);
}
