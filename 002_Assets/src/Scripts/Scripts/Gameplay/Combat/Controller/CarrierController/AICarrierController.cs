/*
 * A navmesh-driven AI combatant that runs from data: Start scales its message tickers by rage,
 * loads up to three skills from the data tables, builds an on-screen info tag and parks a missile
 * object for later RPG shots. Each frame, Update calls Check, which advances the AIInfo timers and
 * turns the next pending trigger into a state change, a skill use, a context key, or a move to a
 * named mission point. ChangeState only writes the request into the behavior tree input. OnTick
 * and OnTransition then run the matching coroutine or fall back to the base class. The RPG path
 * keeps runningSkill and runningSkillDisposable, which UseSkillCTran and DieC tear down.
 */
using Jalrinor.AI;
using Jalrinor.Excel;
using Jalrinor.Shooter;
using Jalrinor.Tasks;
using Jalrinor.Sound;
using Jalrinor.Res;
using Jalrinor.Shooter.Skills;
using UnityEngine;
using System.Collections;
using Jalrinor.Log;
using System.Collections.Generic;
using Jalrinor.Cs;
using Jalrinor.Framework.Parsers;
using UniRx;
using Jalrinor.Shooter.Messages;
using Jalrinor.Vo;
using Jalrinor.Excel.Mission;

public class AICarrierController : AbsCarrierController, IAIInfo
{
	/// <summary>
	/// Built in Start as an EnemyTag. It is refreshed in LateUpdate, shown on Aimed, hidden on
	/// UnAimed and shut down in OnDestroy.
	/// </summary>
	[HideInInspector]
	public AbsUITag infoTag;
	public AbsBlindageGroup blindageGroup;
	public Transform weaponTrans;
	/// <summary>
	/// Instantiated once in Start and handed to every RPG shot as its projectile.
	/// </summary>
	private GameObject missile;

	[SerializeField]
	protected AIInfo aiInfo;

	/// <summary>
	/// Set by UseRpg from the warning until three seconds after firing, so UseSkillCTran knows
	/// which projector to switch off.
	/// </summary>
	public AbsSkill runningSkill;
	
	/// <summary>
	/// Holds the per-frame projector subscription, so an interrupted RPG can stop its updates
	/// before the projector is disabled.
	/// </summary>
	public System.IDisposable runningSkillDisposable;

	/// <summary>
	/// -1 means not yet computed. GetAimHit fills it on first use, and all instances share the
	/// value because it is static.
	/// </summary>
	private static int layerMask = -1;

	public override void Start ()
	{
		// Each interval is a random base divided by rage, so higher rage fires tickers more often;
		// e.g. a base of 4 with rage 2 gives 2 seconds.
		messageTickers.AddTicker(MessageType.Aim, 1f * Random.Range (3f, 6f)/characterInfo.rage);
		messageTickers.AddTicker(MessageType.UseGrenade, 1f * Random.Range (10f, 20f)/characterInfo.rage);
		messageTickers.AddTicker (MessageType.UseRpg, 1f * Random.Range (10f, 20f)/characterInfo.rage);
		messageTickers.AddTicker (MessageType.UseHeal, 1f * Random.Range (10f, 20f)/characterInfo.rage);
		// Zeroing generateTime before CalcAI makes the time that Check accumulates count from
		// spawn.
		if (Info != null) {
			Info.generateTime = 0;
			Info.CalcAI();
		}
		// The three skill slots are independent; an id with no data item simply leaves that slot
		// empty.
		SkillInfo skillInfo1 = ShooterData.Instance.GetDataItem<SkillInfo> (characterInfo.SkillInfo_ID_1);
		if (skillInfo1 != null) {
			AbsSkill skill1 = AbsSkill.CreateSkill (skillInfo1);
			AddSkill (skill1);
		}
		SkillInfo skillInfo2 = ShooterData.Instance.GetDataItem<SkillInfo> (characterInfo.SkillInfo_ID_2);
		if (skillInfo2 != null) {
			AbsSkill skill2 = AbsSkill.CreateSkill(skillInfo2);
			AddSkill (skill2);
		}
		SkillInfo skillInfo3 = ShooterData.Instance.GetDataItem<SkillInfo> (characterInfo.SkillInfo_ID_3);
		if (skillInfo3 != null) {
			AbsSkill skill3 = AbsSkill.CreateSkill(skillInfo3);
			AddSkill (skill3);
		}
		characterInfo.currentHp = Get<int> ("HP");

		int missionType = GameManager.Instance.playingSceneParam.missionInfo.type;
		// The panel template is picked by system level. The copy is parented next to the template
		// and gets its rotation and scale reset before its anchor is enabled.
		var infoPanel = GameObjectPool.Instance.Find (SysInfoManager.IsSysLevelHigh ? "enemy_info_01panel" : "enemy_info_02panel");
		var infoPanelObject = Instantiate (infoPanel) as GameObject;
		infoPanelObject.transform.parent = infoPanel.transform.parent;
		infoPanelObject.transform.eulerAngles = Vector3.zero;
		infoPanelObject.transform.localScale = Vector3.one;
		infoPanelObject.GetComponent<UIAnchor> ().enabled = true;
		
		// The first flag is true only in Old missions where the GameContext records no assault,
		// sniper, bomber or grenade use; the second flag is true for any Old mission.
		infoTag = new EnemyTag (this, 
		                 Camera.main,
		                 transform.Find("UITag"), 
		                        infoPanelObject, 
		                        characterInfo,
		                        Info, 
		                        missionType == (int)MissionType.Old &&
		                        !Singleton<GameContext>.Instance.og_assault_used &&
		                        !Singleton<GameContext>.Instance.og_sniper_used &&
		                        Singleton<GameContext>.Instance.og_bomber_used <= 0 &&
		                        !(Singleton<GameContext>.Instance.og_grenade_used > 0),
		                        missionType == (int)MissionType.Old);
		valueDict.Register("ATK", () => characterInfo.atk);
		missile = ResManager.Instantiate("Prefabs/Skill/WP_RPG_missle") as GameObject;
		missile.gameObject.transform.position = new Vector3 (0, -1f, 0);
		// The base Start runs last, after the skills, HP and tag are in place.
		base.Start ();
	}

	public override void Update ()
	{
		base.Update ();
		Check ();
	}

	void LateUpdate(){
		if (infoTag != null) {
			infoTag.Update();
		}
	}

	public override void OnDestroy(){
		if (infoTag != null) {
			infoTag.OnDestroy();
		}
	}

	public override void ChangeState (CombatantStateType itemStateType, params object[] messages)
	{
		// Once Die is last, current or next, every request is dropped, so nothing can override
		// death. Otherwise only NextEnum and messages are set, and the behavior tree applies them
		// later.
		if (behaviorTree != null && behaviorTree.input != null 
		    && behaviorTree.input.LastEnum != CombatantStateType.Die 
		    && behaviorTree.input.CurrentEnum != CombatantStateType.Die 
		    && behaviorTree.input.NextEnum != CombatantStateType.Die){
			behaviorTree.input.NextEnum = itemStateType;
			behaviorTree.input.messages = messages;
		}
	}

	public override void Handle<T> (IMessageHandler source, SwitchMessage<MessageType, T> switchMessage, params object[] messages)
	{
		switchMessage
			.Case(MessageType.Aimed, () =>
			{
				// In Old missions a scannable tag shows only while the camera runs SniperAction,
				// and a non-scannable tag always shows. In every other mission type the tag shows
				// on aim.
				var type = SingletonScript<GameManager>.Instance.playingSceneParam.missionInfo.type;
				switch(type){
				case (int)MissionType.Old :
					if(infoTag != null){
						if(infoTag is EnemyTag && ((EnemyTag)infoTag).isScannable && SingletonScript<CameraAction>.Instance.IsCameraAction(typeof(SniperAction))){
							infoTag.Enabled = true;
						}else if(infoTag is EnemyTag && !((EnemyTag)infoTag).isScannable) {
							infoTag.Enabled = true;
						}
					}
					break;
				default:
					if(infoTag != null){
						infoTag.Enabled = true;
					}
					break;

				}
				messageTickers.Trigger(MessageType.Aimed);
				return true;

			})
			.Case(MessageType.UnAimed,  () => 
				{
					if (infoTag != null) {
						infoTag.Enabled = false;
					}
				}
			)
			.Case(MessageType.AimedExtra, ()=>{
				// AimedExtra always answers false. IsTarget answers true only for AI data tagged
				// "Target".
				return false;
			})
			.Case(MessageType.IsTarget, () => 
			{
				if(aiInfo != null && "Target".Equals(aiInfo.tag)){
					return true;
				}	
				return false;
			});
		base.Handle (source, switchMessage, messages);
	}

	public override IEnumerator OnTick (CombatantStateType stateType, ItemInput<CombatantStateType> input)
	{
		IEnumerator coroutine = null;
		
		switch (stateType) {
		case CombatantStateType.Patrol:
			coroutine = PatrolC ();	
			break;
		case CombatantStateType.UseSkill:
			// UseSkill expects the skill as its first message, which is how Check passes it
			// through ChangeState.
			coroutine = UseSkillC(input.messages[0] as AbsSkill);
			break;
		default:
			break;
		}
		
		// States not handled here go to the base OnTick. onItemEvent is raised only when some
		// coroutine exists.
		if (coroutine == null) {
			coroutine = base.OnTick (stateType , input);
		}
		
		if (coroutine != null) {
			if(onItemEvent != null){
				onItemEvent(this, stateType);
			}
			// Stepping the inner enumerator by hand forwards each of its yields through this
			// coroutine.
			while (coroutine.MoveNext()){
				yield return coroutine.Current;
			}
		}else{
			yield return null;
		}
	}
	
	public override IEnumerator OnTransition (CombatantStateType stateType, ItemInput<CombatantStateType> input)
	{
		IEnumerator coroutine = null;
		
		switch (stateType) {
		case CombatantStateType.Attack:
			coroutine = AttackCTran ();
			break;
		case CombatantStateType.UseSkill:
			coroutine = UseSkillCTran();
			break;
		default:
			break;
		}
		
		if (coroutine != null) {
			while (coroutine.MoveNext()){
				yield return coroutine.Current;
			}
		}else{
			yield return null;
		}

	}

	public override void ChangeWeapon (IWeapon weapon)
	{
	}

	/// <summary>
	/// The shooter aims at a randomized point and fires at least one burst. It keeps firing while
	/// ammo lasts and Random.value exceeds 1 - rage; e.g. with rage 0.3 each extra burst has about
	/// a 30% chance.
	/// </summary>
	public override IEnumerator AttackC(){
		RandomAimPosition ();
		weaponTrans.LookAt (GetAimPosition ());
		if (weapon != null) {
			do {
				var use = weapon.Use(this);
				while(use.MoveNext()){
					yield return use.Current;
				}
			} while(weapon.CartEnough () && Random.value > 1f - characterInfo.rage);
		}
		yield return null;
	}

	public virtual IEnumerator AttackCTran(){
		yield return null;
	}

	/// <summary>
	/// Shuttles between the starting blindage and the nearest mission point, pausing 3–10 seconds
	/// after each trip. The loop never exits on its own and ends only when the coroutine is stopped
	/// from outside.
	/// </summary>
	public virtual IEnumerator PatrolC(){
		var currentMissionPoint = SingletonScript<MissionTerrain>.Instance.FindNearest (blindage.gameObject);
		var currentPassBlindage = blindage;
		AbsBlindage newPassBlindage = currentMissionPoint.GetComponent<AbsBlindage> ();
		while (true) {
			// After arriving, blindage equals the target, so the next pass picks the other end.
			var target = (blindage == currentPassBlindage)?newPassBlindage : currentPassBlindage;
			var walkTo  = WalkTo(target);
			if(walkTo != null){
			while(walkTo.MoveNext()){
				yield return walkTo.Current;
			}
			}
			yield return new WaitForSeconds(Random.Range(3f, 10f));
		}
	}

	public override void Damage (IWeapon w)
	{
		// The weapon argument is ignored. The hit comes from a ray cast out of the current
		// weapon's fire position.
		AbsShooterHit hitTarget = null;
		if (GetAimHit (out hitTarget)) {
			SingletonScript<GameManager>.Instance.Attack (hitTarget.gameObject, this.gameObject, hitTarget);
		}
	}

	public override IEnumerator DieC (params object[] messageParams)
	{
		// Running the skill teardown first stops any RPG projector and its subscription before the
		// wreck appears.
		StartCoroutine(UseSkillCTran());
		SingletonScript<ShooterSoundManager>.Instance.StopEffect (CarrierSound ());
		running = false;
		navMeshAgent.enabled = false;
		// When a "Target"-tagged carrier dies, it records "Target" as the pending event trigger in
		// the GameContext.
		if (aiInfo != null && "Target".Equals(aiInfo.tag)) {
			Singleton<GameContext>.Instance.SetKv<string> ("tmp_event_trigger", "Target");
		}
		SingletonScript<EffectsManager>.Instance.Effect(selfTransform.position, selfTransform.rotation, EffectsManager.EffectType.WFXM_ExplosiveSmokeGroundSmall, 4f);
		SingletonScript<GameManager>.Instance.inputController.Handle (this, MessageType.Explode, this);
		
		Singleton<TaskManager>.Instance.Submit (new SoundEffectTask ("fx_explode2", gameObject.transform.position, false));
		// The mesh is hidden and a wreck prefab is shown in its place. After five seconds the
		// wreck is removed, the blindage link is dropped and the object goes back to its pool.
		gameObject.GetComponent<MeshRenderer> ().enabled = false;
		var wreck = ResManager.Instantiate<GameObject> ("Prefabs/Enemy/carrier_destroyed");
		wreck.transform.parent = transform;
		wreck.transform.position = gameObject.transform.position;
		wreck.transform.rotation = gameObject.transform.rotation;
		
		yield return new WaitForSeconds (5f);
		Destroy (wreck);
		if (blindage != null) {
			blindage.onItemEvent -= OnBlindageEvent;
			blindage.OnLeave(this);
			blindage = null;
		}
		recycleItem.Release ();
	}

	bool GetAimHit(out AbsShooterHit hit){
			// The mask excludes the four named layers. It is computed once because layerMask
			// starts at -1.
			if(layerMask == -1){
				layerMask = LayerHelper.ExceptLayer (new int[]{LayerMask.NameToLayer ("Enermy") , LayerMask.NameToLayer ("DummyLookAt"), LayerMask.NameToLayer("IK"), LayerMask.NameToLayer ("Bullet")});
			}
			var ray = new Ray (weapon.firePosition.transform.position, weapon.firePosition.transform.forward);
			// The ray reaches at most 999 units from the fire position along its forward axis.
			return ShooterHitHelper.Raycast (ray, out hit, 999f, layerMask);
	}

	public override bool IsSkillAvailable (int index)
	{
		// While AI data exists, no skill is available until all of its triggers have fired.
		if (Info != null) {
			if(!Info.IsAllTriggered()){
				return false;
			}
		}

		return base.IsSkillAvailable (index);
	}

	public override IEnumerator UseSkillC(AbsSkill skill){
		// On a low system level no skill runs at all and the coroutine ends without yielding.
		if (SysInfoManager.IsSysLevelHigh) {
			var coroutine = ShooterMessageHelper.OnTypeC (skill)
				.Case<GrenadeSkill>(UseGrenade)
				.Case<HealSkill>(UseHeal)
				.Case<RpgSkill>(UseRpg)
				.coroutine;
			if (coroutine != null) {
				while (coroutine.MoveNext()){
					yield return coroutine.Current;
				}
			}else{
				yield return null;
			}
		}
	}

	public virtual IEnumerator UseSkillCTran(){
		// The subscription is disposed before the projector is disabled, so no late
		// UpdateProjector call turns it back on.
		if (runningSkillDisposable != null) {
			runningSkillDisposable.Dispose();
			runningSkillDisposable = null;
		}
		ShooterMessageHelper.OnType (runningSkill)
			.Case<GrenadeSkill>(theSkill => {
				theSkill.EnableProjector(false);
			})
			.Case<RpgSkill>(theSkill => {
				theSkill.EnableProjector(false);
			})
				;
		yield return null;
	}

	/// <summary>
	/// The grenade case yields once and does nothing else.
	/// </summary>
	IEnumerator UseGrenade(GrenadeSkill theSkill){
		yield return null;
	}

	IEnumerator UseHeal(HealSkill theSkill){
		theSkill.target = this;
		theSkill.Start ();
		yield return null;
	}

	IEnumerator UseRpg(RpgSkill theSkill){
		// Without an aim transform no shot is prepared, and runningSkill is cleared so a later
		// teardown finds nothing to stop.
		if (aimTrans != null) {
			SingletonScript<GameManager>.Instance.Handle (this, Target, MessageType.Warning, theSkill);
			runningSkill = theSkill;
			// The aim point is captured before RandomAimPosition, so the projector and the missile
			// both use that earlier point.
			var position = GetAimPosition ();
			RandomAimPosition();
			yield return new WaitForSeconds (0.3f); 
			theSkill.EnableProjector (true);
			theSkill.InitProjector(position);
			var disposable = Observable.EveryUpdate ()
					.Subscribe(_ => {
						theSkill.UpdateProjector(position);
			});
			runningSkillDisposable = disposable;
			SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_rpg", false);
			// The charge time is 3 - rage seconds; e.g. rage 0.5 waits 2.5 seconds after the
			// projector appears.
			yield return new WaitForSeconds (3f - characterInfo.rage * 1f); 
			theSkill.target = position;
			theSkill.firePosition = weapon.firePosition;
			theSkill.missile = missile;
			theSkill.Start ();
			// The projector keeps tracking for three seconds after the shot, then the shared RPG
			// state is cleared.
			yield return new WaitForSeconds (3f); 
			disposable.Dispose ();
			runningSkillDisposable = null;
			runningSkill = null;
		} else {
			runningSkill = null;
			yield return null;
		}
	}
	#region Conditions

	public virtual void Check(){
		// Check runs every frame. warningTime grows only while warned, generateTime always grows,
		// and at most one trigger is handled per call.
		if (Info != null && CurrentEnum != CombatantStateType.Die) {
			if (Info.isWarned) {
				Info.warningTime += SingletonScript<GameManager>.Instance.DeltaTimeGame;
			}
			Info.generateTime += SingletonScript<GameManager>.Instance.DeltaTimeGame;
			AIInfo.AbsAITrigger trigger = Info.NextTrigger();
			if(trigger != null){
				switch(trigger.actionName){
				case "Disappear":
						// Disappear outcomes store the action name in the GameContext, raise the
						// matching event and then return the object to its pool.
						trigger.triggered = true;
						Singleton<GameContext>.Instance.SetKv<string> ("tmp_event_trigger", trigger.actionName);
						onItemEvent(this, CombatantStateType.Disappear);
                        recycleItem.Release();
					    break;

				case "Disappear_failed":
						trigger.triggered = true;
					    Singleton<GameContext>.Instance.SetKv<string> ("tmp_event_trigger", trigger.actionName);
						onItemEvent(this, CombatantStateType.DisappearFailed);
						recycleItem.Release(); 
						break;

				case "Patrol":
					    trigger.triggered = true;
					    ChangeState(CombatantStateType.Patrol);
					    break;
				case "Idle":
					    trigger.triggered = true;
					    ChangeState(CombatantStateType.Idle1);
					    break;
				case "Boss":
					    trigger.triggered = true;
					    Singleton<TaskManager>.Instance.Submit(new UIBossComingTask());
					break;

				case "GrenadeSkill":
					    trigger.triggered = true;
						// The input tags are set before ChangeState so the UseSkill state carries
						// the message type that matches the chosen skill.
						behaviorTree.input.tags = new object[]{MessageType.UseGrenade};
						ChangeState(CombatantStateType.UseSkill, FindSkill<GrenadeSkill>());
					break;
				case "HealSkill":
						trigger.triggered = true;
						behaviorTree.input.tags = new object[]{MessageType.UseHeal};
						ChangeState(CombatantStateType.UseSkill, FindSkill<HealSkill>());
						break;

				case "RpgSkill":
						trigger.triggered = true;
						behaviorTree.input.tags = new object[]{MessageType.UseRpg};
						ChangeState(CombatantStateType.UseSkill, FindSkill<RpgSkill>());
						break;

				case "Gen":
						trigger.triggered = true;
						// Records this carrier's AI id under "carrier_gen".
						Singleton<GameContext>.Instance.SetKv<string> ("carrier_gen", aiInfo.ID);
					break;
					
				//read the mission_point else
				default:
						// Any other action name is treated as a mission point name. If its
						// blindage is missing or unavailable, the trigger stays unmarked and is
						// not consumed.
						var missionPoint = SingletonScript<MissionTerrain>.Instance.FindMissionPoint(trigger.actionName);
						var blindage = missionPoint.GetComponent<AbsBlindage>();
						if(blindage != null && blindage.IsAvailable){
							trigger.triggered = true;
							ChangeState(CombatantStateType.Goto, blindage);
						}
					break;
				}
			}
		}
		
	}

	public override IEnumerator GotoC(IBlindage targetBlindage)
	{
		// running is cleared at the end here and also by DieC, which ends the move loop below.
		running = true;
		if(targetBlindage != null && targetBlindage.IsAvailable){
			if(this.blindage != null){
				this.blindage.onItemEvent -= OnBlindageEvent;
				this.blindage.OnLeave(this);
				OnLeave(this.blindage);
			}
			// The old blindage is left before the new one is booked and its events are wired to
			// this controller.
			targetBlindage.OnPreArrive(this);
			((AbsBlindage)targetBlindage).onItemEvent += OnBlindageEvent;
			var targetAbsBlindage = ((AbsBlindage)targetBlindage);
			this.blindage = targetAbsBlindage;
			navMeshAgent.enabled = true;
			navMeshAgent.SetDestination (targetAbsBlindage.shirkerPosition.position);
			// Waiting a frame plus 0.2 s gives the agent time to build its path before
			// remainingDistance is read.
			yield return null;
			yield return new WaitForSeconds(0.2f);
			// Movement stops within 3 units, on a complete path within 0.1, on leaving a Goto
			// state, or when running is cleared.
			while ( running
			       && IsGoto (CurrentEnum) 
			       && targetAbsBlindage != null
			       && selfTransform != null
			       && navMeshAgent.remainingDistance > 3f
			       && !(navMeshAgent.remainingDistance != Mathf.Infinity
					&& navMeshAgent.pathStatus == NavMeshPathStatus.PathComplete
					&& navMeshAgent.remainingDistance <= 0.1f)) {
				// The engine sound is only replayed while the game is not paused.
				if (Time.timeScale > 0f) {
					SingletonScript<ShooterSoundManager>.Instance.PlayEffect(CarrierSound(), false);
				}
				targetBlindage.OnGoto(this);
				OnGoto(targetBlindage);
				yield return null;
			}
			if(targetBlindage != null){
				targetBlindage.OnArrive(this);
			}
			var walkTo = OnPreArrive (targetBlindage);
			if(walkTo != null){
				while(walkTo.MoveNext()){
					yield return walkTo.Current;
				}
			}
			OnArrive (targetBlindage);
			SingletonScript<ShooterSoundManager>.Instance.StopEffect(CarrierSound());
		}
		running = false;
		yield return null;
	}

	/// <summary>
	/// A slower variant of GotoC: the agent speed is forced to 1 and it walks all the way to 0.1
	/// units. It then turns in place toward the blindage's target rotation until within 5 degrees,
	/// without the OnPreArrive and OnArrive steps of GotoC.
	/// </summary>
	public virtual IEnumerator WalkTo(IBlindage targetBlindage){
		if(targetBlindage != null && targetBlindage.IsAvailable){
			if(blindage != null){
				blindage.onItemEvent -= OnBlindageEvent;
				blindage.OnLeave(this);
			}
			((AbsBlindage)targetBlindage).onItemEvent += OnBlindageEvent;
			var targetAbsBlindage = ((AbsBlindage)targetBlindage);
			blindage = targetAbsBlindage;
			navMeshAgent.speed = 1f;
			navMeshAgent.enabled = true;
			navMeshAgent.SetDestination (targetAbsBlindage.shirkerPosition.position);
			yield return null;
			yield return new WaitForSeconds(0.2f);
			while ( targetAbsBlindage != null
			       && selfTransform != null
			       && navMeshAgent.remainingDistance > 0.1f
			       && !(navMeshAgent.remainingDistance != Mathf.Infinity
					&& navMeshAgent.pathStatus == NavMeshPathStatus.PathComplete
			    && navMeshAgent.remainingDistance <= 0.1f)) {
				targetBlindage.OnGoto(this);
				combatantAnimation.CrossFade ("walk");
				yield return null;
			}
			if(targetBlindage != null){
				targetBlindage.OnArrive(this);
			}
			var destRotation = TargetRotation (targetAbsBlindage);
			while(selfTransform != null && targetAbsBlindage != null && Quaternion.Angle(selfTransform.rotation, destRotation) > 5){
				// Each frame it eases by deltaTime / changeLegRotateTime toward the target
				// rotation.
				selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, destRotation, Time.deltaTime/SingletonScript<ShooterGameTricker>.Instance.changeLegRotateTime);
				yield return null;
			}
			combatantAnimation.CrossFade("idle_01");
		}
		yield return null;
	}

	public virtual void OnWalkTo(IBlindage targetBlindage){

	}

	#endregion
	public override IEnumerator ReloadC(IWeapon weapon)
	{	
		// Reloading refills the cart to 300 at once, with no delay.
		weapon.GetWeaponInfo().currentCart = 300;
		yield return null;
	}

	#region default handle
	/// <summary>
	/// The same clip name is played while moving in GotoC and stopped on arrival and in DieC.
	/// </summary>
	public virtual string CarrierSound(){
		return "fx_vehicle";
	}
	#endregion
	#region IAIInfo
	public AIInfo Info { get{
			return aiInfo;
		} set{
			aiInfo = value;
		}
	}
	#endregion

	private int atk(){
		return characterInfo.atk;
	}
}
