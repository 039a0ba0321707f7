/*
 * Root class of every skill. It holds the SkillInfo data row, the user and a started flag; Start
 * and Stop set the flag, and subclasses extend them. CreateSkill builds an instance by reflection,
 * taking the class name from skillInfo.tag inside this namespace.
 */
using System;
using UnityEngine;
using Jalrinor.Excel;
using Jalrinor;
using Jalrinor.Shooter.Skills;
namespace Jalrinor.Shooter.Skills
{
		
    /// <summary>
    /// 技能基类
    /// </summary>
    public abstract class AbsSkill
    {
        public SkillInfo skillInfo;

        public virtual ISkillUser user { get; set; }

        public bool started;

        protected AbsSkill()
        {

        }

        public virtual void Start()
        {
            started = true;
        }

        public virtual void Stop()
        {
            started = false;
        }

        public virtual void OnDestroy()
        {

        }

        public static AbsSkill CreateSkill(string skillId)
        {
            return CreateSkill(ShooterData.Instance.GetDataItem<SkillInfo>(skillId));
        }
        
        public static AbsSkill CreateSkill(SkillInfo skillInfo)
        {
            // An unknown tag makes Type.GetType return null, which Activator.CreateInstance
            // rejects with an exception. The found type needs a public parameterless constructor.
            AbsSkill skill = Activator.CreateInstance(Type.GetType("Jalrinor.Shooter.Skills." + skillInfo.tag)) as AbsSkill;
            // The null check covers a type that exists but is not an AbsSkill.
            if (skill != null)
            	skill.skillInfo = skillInfo;
            return skill;
        }
        
        public static void SetSkillIcon(SkillInfo skillInfo, string iconName)
        {
            // A null skillInfo leaves the icon untouched.
            if (skillInfo == null)
            	return;
            NGUIRes.SetIcon(iconName, skillInfo.icon);
        }
    }
}
