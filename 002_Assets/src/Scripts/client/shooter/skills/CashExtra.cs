/*
 * While started, this skill sets GameContext.tmp_game_cash to 1 + skillInfo.num, so num 0.5 gives
 * 1.5. Stop restores 1.
 */
using UnityEngine;
using Jalrinor.Cs;
namespace Jalrinor.Shooter.Skills
{
	public class CashExtra : AbsPassiveSkill
	{
		public CashExtra(){
		}
		
		public override void Start(){
			base.Start();
			Singleton<GameContext>.Instance.tmp_game_cash = 1 + skillInfo.num;
		}
		
		public override void Stop(){
			base.Stop();
			
			Singleton<GameContext>.Instance.tmp_game_cash = 1;
		}
	}
}
