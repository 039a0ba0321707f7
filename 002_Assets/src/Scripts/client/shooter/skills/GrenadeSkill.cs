/*
 * Throws a grenade skill. Start submits a task chain that spawns a grenade, flies it on a parabola
 * from srcPosition to dstPosition, and removes it. The chain then plays the explosion effect and
 * sound, hits and explodes in a sphere, applies percentage HP damage to the other camp, and stops
 * the skill. A held grenade and a ground aim marker are created hidden in the constructor and
 * toggled by EnableGrenade and EnableProjector. Stop hides both and OnDestroy destroys them.
 */
using Jalrinor.Cs;
using Jalrinor.Res;
using Jalrinor.Tasks;
using UnityEngine;
using Jalrinor.Shooter.Skills;

namespace Jalrinor.Shooter.Skills
{
	public class GrenadeSkill : AbsInitiativeSkill
	{
		public Vector3 srcPosition;
		public Vector3 dstPosition;
		
		public GameObject projector;
		public GameObject grenade;
		
		public override ISkillUser user{
			get{
				return base.user;
			}
			set{
				base.user = value;
				projector.transform.parent = ((AbsItem)user).gameObject.transform;
			}
		}
		
		private static float sHeight = 12;
		
		public GrenadeSkill(){
			projector = ResManager.Instantiate("Prefabs/GrenadeProjector") as GameObject;
			grenade = ResManager.Instantiate("Prefabs/Skill/WP_handgrenade_01") as GameObject;
			EnableProjector(false);
			EnableGrenade(null, false);
		}
		
		public override void Start(){
			base.Start();
			
			// When the user is an InputSoldierController, the blast uses radius 5 and passes this
			// skill to the damage operator; other users get radius 2 and no extra argument.
			if(user is InputSoldierController)
				Singleton<TaskManager>.Instance.Submit(
					new InstantiateTask("Prefabs/Skill/WP_handgrenade_01"),
					new ParabolaTask(srcPosition, dstPosition),
					new DestroyTask(),
					new EffectTask(EffectsManager.EffectType.FX_Explosion_01, dstPosition, 5f),
					new SoundEffectTask("fx_explode2", dstPosition),
					new HitsInSphereTask(dstPosition, 5, false, "Bip001 HeadBip001 Neck"),
				    new ExplodeTask(user as AbsItem, dstPosition, 5, false),
					new ValueOperatorTask(
						new IntRefOperator("CURRENT_HP", "TARGET_POWER", -(int)(skillInfo.num * 100), ValueType.Percent, new object[]{
							this,
						}), ValueOperatorTask.SourceType.OtherCamp, user as AbsItem),
					new StopSkillTask(this)
				);
			else
				Singleton<TaskManager>.Instance.Submit(
					new InstantiateTask("Prefabs/Skill/WP_handgrenade_01"),
					new ParabolaTask(srcPosition, dstPosition),
					new DestroyTask(),
					new EffectTask(EffectsManager.EffectType.FX_Explosion_01, dstPosition, 2f),
					new SoundEffectTask("fx_explode2", dstPosition),
					new HitsInSphereTask(dstPosition, 2, false, "Bip001 HeadBip001 Neck"),
					new ExplodeTask(user as AbsItem, dstPosition, 2, false),
					new ValueOperatorTask(
						new IntRefOperator("CURRENT_HP", "TARGET_POWER", -(int)(skillInfo.num * 100), ValueType.Percent), ValueOperatorTask.SourceType.OtherCamp, user as AbsItem),
					new StopSkillTask(this)
				);
		}
		
		public override void Stop(){
			base.Stop();
			EnableProjector(false);
			EnableGrenade(null, false);
		}
		
		public override void OnDestroy(){
			Object.Destroy(projector);
			Object.Destroy(grenade);
		}
		
		public void InitProjector(Vector3 point)
		{
			if(projector != null){
				// The marker always sits at height 12, whatever the aim point's y.
				point.y = sHeight;
				projector.transform.position = point;
			}
		}
		
		public void UpdateProjector(Vector3 point)
		{
			if(projector != null){
				point.y = sHeight;
				// The marker moves a tenth of the way per call to smooth the aim, so going from x
				// 0 toward 10 it reaches 1 after one call.
				projector.transform.position = Vector3.Lerp(projector.transform.position, point, 0.1f);
			}
		}
		
		public void EnableProjector(bool enable)
		{
			if(projector != null){
				projector.SetActiveRecursively(enable);
			}
		}
		
		public void EnableGrenade(Transform parentTrans, bool enable)
		{
			if(grenade != null){
				// A null parent only toggles visibility; a given parent also snaps the grenade to
				// that transform's origin with zero local rotation.
				if(parentTrans != null){
					grenade.transform.parent = parentTrans;
					grenade.transform.localPosition = Vector3.zero;
					grenade.transform.localEulerAngles = Vector3.zero;
				}
				grenade.SetActiveRecursively(enable);
			}
		}
	}
}
