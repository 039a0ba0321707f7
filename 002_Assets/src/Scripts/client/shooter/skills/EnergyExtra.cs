/*
 * Start and Stop here only toggle the started flag inherited from AbsSkill.
 */
using UnityEngine;
namespace Jalrinor.Shooter.Skills
{
	public class EnergyExtra : AbsPassiveSkill
	{
		public EnergyExtra(){
		}
		
		public override void Start(){
			base.Start();
		}
		
		public override void Stop(){
			base.Stop();
		}
	}
}
