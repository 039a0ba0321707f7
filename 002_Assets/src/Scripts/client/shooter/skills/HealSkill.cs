/*
 * One-shot skill: Start heals target by a fraction of its max HP, plays a heal effect and sound
 * there, and stops itself. The target must be set before Start.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Tasks;
namespace Jalrinor.Shooter.Skills
{
	public class HealSkill : AbsInitiativeSkill
	{
		public AbsCombatantController target;
		
		public HealSkill(){
		}
		
		public override void Start(){
			base.Start();
			
			// num is a share of max HP. With HP 200, current 150 and num 0.3, the sum is
			// 150+60=210, which the next line caps at 200.
			int currentHp = (int)(target.characterInfo.currentHp + target.Get<int>("HP") * skillInfo.num);
			target.characterInfo.currentHp = Mathf.Min(target.Get<int>("HP"), currentHp);
			
			SingletonScript<EffectsManager>.Instance.
			Effect
			(
				target.transform.position,
				target.transform.rotation,
				EffectsManager.EffectType.FX_Addblood_01,
				1f
			);
			
			SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_heal", target.transform.position);
			
			Stop();
		}
	}
}
