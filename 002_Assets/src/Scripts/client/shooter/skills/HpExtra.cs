/*
 * While started, this skill sets the user's SCALE_HP to 1 + skillInfo.num and restores 1 on Stop.
 * The user must be an AbsItem.
 */
using UnityEngine;
using Jalrinor.Cs;
namespace Jalrinor.Shooter.Skills
{
	public class HpExtra : AbsPassiveSkill
	{
		public HpExtra(){
		}
		
		public override void Start(){
			base.Start();
			((AbsItem)user).Set<float>("SCALE_HP", 1 + skillInfo.num);
		}
		
		public override void Stop(){
			base.Stop();
			((AbsItem)user).Set<float>("SCALE_HP", 1);
		}
	}
}
