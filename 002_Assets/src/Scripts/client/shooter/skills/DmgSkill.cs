/*
 * While started, this skill sets the user's SCALE_ATK to 1 + skillInfo.num and restores 1 on Stop.
 * The user must be an AbsItem.
 */
using UnityEngine;
namespace Jalrinor.Shooter.Skills
{
	public class DmgSkill : AbsPassiveSkill
	{
		public DmgSkill(){
		}
		
		public override void Start(){
			base.Start();
			((AbsItem)user).Set<float>("SCALE_ATK", 1 + skillInfo.num);
		}
		
		public override void Stop(){
			base.Stop();
			((AbsItem)user).Set<float>("SCALE_ATK", 1);
		}
	}
}
