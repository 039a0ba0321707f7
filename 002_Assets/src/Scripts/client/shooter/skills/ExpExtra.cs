/*
 * While started, this skill sets GameContext.tmp_game_exp to 1 + skillInfo.num, so num 0.2 gives
 * 1.2. Stop restores 1.
 */
using UnityEngine;
using Jalrinor.Cs;
namespace Jalrinor.Shooter.Skills
{
	public class ExpExtra : AbsPassiveSkill
	{
		public ExpExtra(){
		}
		
		public override void Start(){
			base.Start();
			Singleton<GameContext>.Instance.tmp_game_exp = 1 + skillInfo.num;
		}
		
		public override void Stop(){
			base.Stop();
			
			Singleton<GameContext>.Instance.tmp_game_exp = 1;
		}
	}
}
