/*
 * Runs an airstrike skill. Start submits a task chain that spawns a moving bomber and flies it 100
 * units from srcPosition toward dstPosition over 10 seconds. In parallel, the chain plays sound,
 * deals percentage damage to the other camp after one second, and repeats an explosion sequence
 * three times. A projector, reparented to the user when user is set, previews the strike direction
 * through InitProjector and UpdateProjector. Stop hides the projector and OnDestroy destroys both
 * helper objects.
 */
using Jalrinor.Cs;
using Jalrinor.Res;
using Jalrinor.Tasks;
using UnityEngine;
using Jalrinor.Shooter.Skills;
namespace Jalrinor.Shooter.Skills
{
	public class BomberSkill : AbsInitiativeSkill
	{
		public Vector3 srcPosition;
		public Vector3 dstPosition;
		
		public GameObject projector;
		public GameObject tempProjector;
		
		public override ISkillUser user{
			get{
				return base.user;
			}
			set{
				base.user = value;
				// Setting user reparents the projector, so the user must be an AbsItem.
				projector.transform.parent = ((AbsItem)user).gameObject.transform;
			}
		}
		
		private static float sHeight = 12;
		
		public BomberSkill(){
			projector = ResManager.Instantiate("Prefabs/BomberProjector") as GameObject;
			tempProjector = new GameObject("tempProjector");
			EnableProjector(false);
		}
		
		public override void Start(){
			base.Start();
			
			// Both points are raised to height 25 before the tasks are built, because each task
			// receives its own copy of the Vector3.
			srcPosition.y = 25;
			dstPosition.y = 25;
			
			AbsTask explosionTask = new SequenceTask(
				new SetPositionTask(),
				new EffectTask(EffectsManager.EffectType.FX_Explosion_01, dstPosition, 4f, true),
				new HitsInSphereTask(dstPosition, 100, true, "Bip001 HeadBip001 Neck"),
				new ExplodeTask(user as AbsItem, dstPosition, 100, true)
			);
			AbsTask damageTask = new SequenceTask(
				new WaitTask(1f),
				new HitsInSphereTask(dstPosition, 100, true, "Bip001 HeadBip001 Neck"),
				new ValueOperatorTask(
					new IntRefOperator("CURRENT_HP", "TARGET_POWER", -(int)(skillInfo.num * 100), ValueType.Percent, new object[]{
						this,
					}), ValueOperatorTask.SourceType.OtherCamp, user as AbsItem)
			);
			
			Singleton<TaskManager>.Instance.Submit(
				new InstantiateTask("Prefabs/BomberMoveProjector"),

				new ParallelTask(
					new MovingTask(srcPosition, srcPosition + 100 * (dstPosition - srcPosition).normalized, 10f, true),
					damageTask,
					new SoundEffectTask("fx_bomber", dstPosition, true),
					new RepeatTask(explosionTask, 0.4f, 3, 0.6f)
				),

				new DestroyTask(),
				new StopSkillTask(this)
			);
		}
		
		public override void Stop(){
			base.Stop();
			EnableProjector(false);
		}
		
		public override void OnDestroy(){
			Object.Destroy(projector);
			Object.Destroy(tempProjector);
		}
		
		public void InitProjector(Vector3 point)
		{
			if(projector != null){
				point.y = sHeight;
				projector.transform.position = point;
			}
		}
		
		public void UpdateProjector(Vector3 point)
		{
			if(projector != null){
				srcPosition.y = sHeight;
				point.y = sHeight;
				projector.transform.position = srcPosition;
				
				// tempProjector exists to compute the LookAt rotation; the projector then turns 30
				// percent of the way toward that rotation on each call.
				tempProjector.transform.position = srcPosition;
				tempProjector.transform.LookAt(point);
				projector.transform.rotation = 
					Quaternion.Lerp(projector.transform.rotation, tempProjector.transform.rotation, 0.3f);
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
