/*
 * While started, this skill sets GameContext.player_skill3_extra to skillInfo.num truncated to an
 * int. Stop sets it back to zero.
 */
using UnityEngine;
using Jalrinor.Cs;
namespace Jalrinor.Shooter.Skills
{
	public class BomberExtra : AbsPassiveSkill
	{
		public BomberExtra(){
		}
		
		public override void Start(){
			base.Start();
			Singleton<GameContext>.Instance.player_skill3_extra = (int)skillInfo.num;
		}
		
		public override void Stop(){
			base.Stop();
			
			Singleton<GameContext>.Instance.player_skill3_extra = 0;
		}
	}
}
