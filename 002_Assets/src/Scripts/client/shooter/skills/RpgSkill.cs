/*
 * Missile skill aimed at a point. Start submits a batch of tasks to TaskManager that move a
 * duplicate of the missile to target, destroy it, and play the explosion effect and sound. The
 * same batch applies area hits and an explosion, cuts the other camp's HP by a percentage, and
 * finally stops the skill. The constructor creates a GrenadeProjector marker, which the user
 * setter parents to the user. The projector helpers place that marker at a fixed height.
 */
using Jalrinor.Cs;
using Jalrinor.Res;
using Jalrinor.Tasks;
using UnityEngine;
using Jalrinor.Shooter.Skills;

namespace Jalrinor.Shooter.Skills
{
	public class RpgSkill : AbsInitiativeSkill
	{
		public GameObject firePosition;
		public GameObject missile;
		public Vector3 target;
		
		public GameObject projector;
		
		public override ISkillUser user{
			get{
				return base.user;
			}
			set{
				base.user = value;
				// Every assignment of user re-parents the projector to that user's GameObject.
				projector.transform.parent = ((AbsItem)user).gameObject.transform;
			}
		}
		
		/// <summary>
		/// Height given to the projector whatever y the caller passes.
		/// </summary>
		private static float sHeight = 12;
		
		public RpgSkill(){
			projector = ResManager.Instantiate("Prefabs/GrenadeProjector") as GameObject;
			EnableProjector(false);
		}
		
		public override void Start(){
			base.Start();
			Singleton<TaskManager>.Instance.Submit(
		      	new DuplicateTask(missile),
		       	new EnableParticleTask(null),
			    new MovingTask(missile.transform.position, target, 30, true),
		        new DestroyTask(),
		        new EffectTask(EffectsManager.EffectType.FX_Explosion_01, target, 4f),
				new SoundEffectTask("fx_explode2", target),
				new HitsInSphereTask(target, 4, false, "Bip001 HeadBip001 Neck"),
				new ExplodeTask(user as AbsItem, target, 4, false),
				new ValueOperatorTask(
					new IntRefOperator("CURRENT_HP", "TARGET_POWER", -(int)(skillInfo.num * 100), ValueType.Percent), ValueOperatorTask.SourceType.OtherCamp, user as AbsItem),
				new StopSkillTask(this)
			);
			// Start deactivates the missile object it was given once the tasks have been
			// submitted.
			missile.gameObject.SetActiveRecursively(false);
		}
		
		public override void Stop(){
			base.Stop();
			EnableProjector(false);
		}
		
		public override void OnDestroy(){
			// The projector is created by this skill rather than by a scene, so it is destroyed
			// here along with the skill.
			Object.Destroy(projector);
		}
		
		public void InitProjector(Vector3 point)
		{
			if(projector != null){
				// point is a struct copy, so the caller's vector keeps its y.
				point.y = sHeight;
				projector.transform.position = point;
			}
		}
		
		public void UpdateProjector(Vector3 point)
		{
			if(projector != null){
				point.y = sHeight;
				// Each call closes 10% of the remaining gap, which smooths the marker's movement
				// toward the aim point.
				projector.transform.position = Vector3.Lerp(projector.transform.position, point, 0.1f);
			}
		}
		
		public void EnableProjector(bool enable)
		{
			if(projector != null){
				projector.SetActiveRecursively(enable);
			}
		}
	}
}
