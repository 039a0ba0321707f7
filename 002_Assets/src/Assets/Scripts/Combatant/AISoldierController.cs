/*
 * Drives one AI-controlled enemy soldier. Start sets up rage-scaled message tickers, creates up to
 * three data-defined skills, builds the floating info tag and may attach a random mask. Each
 * frame, Check advances the Info timers and takes the next AI trigger. It maps that trigger's
 * action name to a state request, and ChangeState queues the request in the behavior tree. The
 * tree then asks OnTick and OnTransition for coroutines, and TNT-tagged soldiers use their own
 * state set. The grenade and RPG coroutines share runningSkill, runningSkillDisposable and
 * tmpWeapon with UseSkillCTran and DieC, which restore the weapon and stop projector updates when
 * a skill is cut short.
 */
using Jalrinor;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Ai.BehaviorTree;
using Jalrinor.Shooter.Messages;
using Jalrinor.Shooter.Skills;
using UniRx;
using Jalrinor.Excel;
using Jalrinor.Tasks;
using Jalrinor.Cs;
using Jalrinor.Res;
using Jalrinor.Uis;
public class AISoldierController : AbsSoldierController, IAIInfo
{
	/// <summary>
	/// Built as an EnemyTag in Start. Handle shows or hides it on Aimed and UnAimed, and LateUpdate
	/// refreshes it. Several methods cast it straight back to EnemyTag.
	/// </summary>
	[HideInInspector]
	public AbsUITag infoTag;
	public AbsBlindageGroup blindageGroup;

	public DummyLookAt dummyLookAt;
	public LookAt lookAt;

	[SerializeField]
	protected AIInfo aiInfo;

	/// <summary>
	/// Static, so every soldier shares it. The value -1 means it has not been computed yet, and
	/// GetAimHit fills it on the first call.
	/// </summary>
	private static int layerMask = -1;

	/// <summary>
	/// Set by UseGrenade, UseRpg and UseHeal while their skill plays, and set back to null when
	/// each finishes. UseSkillCTran reads it to turn off the projector and the held grenade if the
	/// skill is interrupted.
	/// </summary>
	public Jalrinor.Shooter.Skills.AbsSkill runningSkill;
	/// <summary>
	/// Per-frame projector update subscription. It is disposed either at the end of UseGrenade or
	/// UseRpg, or by UseSkillCTran.
	/// </summary>
	public IDisposable runningSkillDisposable;
	/// <summary>
	/// Weapon held before UseRpg switched to the rocket launcher. UseSkillCTran re-equips it and
	/// clears it.
	/// </summary>
	public AbsWeapon tmpWeapon;

	/// <summary>
	/// Idle clips; WalkTo crossfades to one of them at random after arriving.
	/// </summary>
	static string[] sIdles = new[] { "idle_01", "idle_02", "idle_03", "idle_04", "idle_05", "idle_06", "idle_07", "idle_08", "idle_09" };

	public AIInfo Info
	{
		get
		{
			return aiInfo;
		}
		set
		{
			aiInfo = value;
		}
	}

	public override void Start()
	{
		// Each interval is a random base divided by rage, so a higher rage gives shorter
		// intervals. For example, a base of 10 s with rage 0.5 gives 20 s, and with rage 2 gives 5
		// s. A rage of 0 makes the float division give infinity.
		messageTickers.AddTicker(MessageType.Aim, 1f * UnityEngine.Random.Range(3f, 30f) / characterInfo.rage);
		messageTickers.AddTicker(MessageType.UseGrenade, 1f * UnityEngine.Random.Range(10f, 20f) / characterInfo.rage);
		messageTickers.AddTicker(MessageType.UseRpg, 1f * UnityEngine.Random.Range(10f, 20f) / characterInfo.rage);
		messageTickers.AddTicker(MessageType.UseHeal, 1f * UnityEngine.Random.Range(10f, 20f) / characterInfo.rage);

		// generateTime is reset here because Check adds the game delta to it every frame, so
		// trigger timing counts from this Start.
		if (Info != null)
		{
			Info.generateTime = 0f;
			Info.CalcAI();
		}

		// Three fixed skill slots. A slot whose ID finds no SkillInfo item is skipped, so a
		// soldier can end up with zero to three skills.
		SkillInfo skillInfo1 = ShooterData.Instance.GetDataItem<SkillInfo>(characterInfo.SkillInfo_ID_1);
		if (skillInfo1 != null)
		{
			var skill = Jalrinor.Shooter.Skills.AbsSkill.CreateSkill(skillInfo1);
			AddSkill(skill);
		}

		SkillInfo skillInfo2 = ShooterData.Instance.GetDataItem<SkillInfo>(characterInfo.SkillInfo_ID_2);
		if (skillInfo2 != null)
		{
			var skill = Jalrinor.Shooter.Skills.AbsSkill.CreateSkill(skillInfo2);
			AddSkill(skill);
		}

		SkillInfo skillInfo3 = ShooterData.Instance.GetDataItem<SkillInfo>(characterInfo.SkillInfo_ID_3);
		if (skillInfo3 != null)
		{
			var skill = Jalrinor.Shooter.Skills.AbsSkill.CreateSkill(skillInfo3);
			AddSkill(skill);
		}

		var missionType = GameManager.Instance.playingSceneParam.missionInfo.type;

		// Picks the panel template by system level, clones it under the same parent, and resets
		// rotation and scale so the clone does not inherit the template's transform. It then
		// enables its UIAnchor.
		var tagTemplate = GameObjectPool.Instance.Find(SysInfoManager.IsSysLevelHigh ? "enemy_info_02panel" : "enemy_info_01panel");
		var tagPanel = UnityEngine.Object.Instantiate(tagTemplate) as GameObject;
		tagPanel.transform.parent = tagTemplate.transform.parent;
		tagPanel.transform.eulerAngles = Vector3.zero;
		tagPanel.transform.localScale = Vector3.one;
		tagPanel.GetComponent<UIAnchor>().enabled = true;

		// The tag follows the head bone. The first flag is true only in mission type 3 when none
		// of the og_* items has been used, and the last flag is simply whether the mission type is
		// 3.
		infoTag = new EnemyTag(this, Camera.main, transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/UITag"), tagPanel, characterInfo, Info, missionType == 3 && !GameContext.Instance.og_assault_used && !GameContext.Instance.og_sniper_used && GameContext.Instance.og_bomber_used <= 0 && !(GameContext.Instance.og_grenade_used > 0), missionType == 3);
		// TNT soldiers show their tag from the start instead of waiting for an Aimed message.
		if ("TNT".Equals(aiInfo.tag))
		{
			infoTag.Enabled = true;
		}

		// Registered as a getter, so readers see characterInfo.atk as it is when read rather than
		// as it was at Start.
		valueDict.Register<int>("ATK", () => characterInfo.atk);

		// base.Start runs only after the tickers, skills and tag exist. SetAnimInfo then reparents
		// the current weapon to the right hand through ChangeWeapon.
		base.Start();

		SetAnimInfo(rightInfo);

		// Split always returns at least one element, so an empty mask_list yields [""] and the
		// IsNullOrEmpty check below drops it.
		var maskArray = characterInfo.mask_list.Split(',');
		if (maskArray.Length > 0)
		{
			// The cast truncates a float in [0, Length - 0.1], so every index from 0 to Length - 1
			// can be chosen. With 3 masks the range is 0 to 2.9, giving 0, 1 or 2.
			var mask = maskArray[(int)UnityEngine.Random.Range(0f, maskArray.Length - 0.1f)];
			var head = transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head");
			// Entries containing "none" mean that this soldier gets no mask.
			if (!string.IsNullOrEmpty(mask) && !mask.Contains("none"))
			{
				var maskPath = "Prefabs/Enemy/mask/" + mask;
				var maskGo = ResManager.Instantiate(maskPath) as GameObject;
				maskGo.transform.parent = head;
				maskGo.transform.localPosition = Vector3.zero;
				maskGo.transform.localEulerAngles = Vector3.zero;
			}
		}
	}

	public override void Update()
	{
		base.Update();
		// Trigger processing happens after the base update, every frame.
		Check();
	}

	/// <summary>
	/// LateUpdate runs after all Update calls, so the tag is positioned from this frame's final
	/// head position.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (infoTag != null)
		{
			infoTag.Update();
		}
	}

	public override void OnDestroy()
	{
		if (infoTag != null)
		{
			infoTag.OnDestroy();
		}
	}

	/// <summary>
	/// Does not switch states itself. It queues NextEnum and the messages for the behavior tree,
	/// and it drops the request once Die is last, current or queued, so a dying soldier cannot be
	/// pulled into another state. Nothing happens if there is no tree or input.
	/// </summary>
	public override void ChangeState(CombatantStateType itemStateType, params object[] messages)
	{
		if (behaviorTree != null && behaviorTree.input != null && behaviorTree.input.LastEnum != CombatantStateType.Die && behaviorTree.input.CurrentEnum != CombatantStateType.Die && behaviorTree.input.NextEnum != CombatantStateType.Die)
		{
			behaviorTree.input.NextEnum = itemStateType;
			behaviorTree.input.messages = messages;
		}
	}

	public override void Handle<T>(IMessageHandler source, SwitchMessage<MessageType, T> switchMessage, params object[] messages)
	{
		switchMessage
			.Case<AbsCombatantController, AbsShooterHit>(MessageType.Damaged, (item, hit) =>
				{
				})
			.Case<bool>(MessageType.Aimed, () =>
				{
					// In mission type 3 a scannable tag is shown only while the sniper camera
					// action is active, and a non-scannable one is shown whenever aimed at. In
					// other missions the tag is shown whenever the soldier is aimed at. Dead
					// soldiers never show it.
					var missionType = GameManager.Instance.playingSceneParam.missionInfo.type;
					if (missionType == 3)
					{
						if (infoTag != null)
						{
							if (infoTag is EnemyTag && ((EnemyTag)infoTag).isScannable && SingletonScript<CameraAction>.Instance.IsCameraAction(typeof(SniperAction)) && CurrentEnum != CombatantStateType.Die)
							{
								infoTag.Enabled = true;
							}
							else if (infoTag is EnemyTag && !((EnemyTag)infoTag).isScannable && CurrentEnum != CombatantStateType.Die)
							{
								infoTag.Enabled = true;
							}

						}
					}
					else
					{
						if (infoTag != null && CurrentEnum != CombatantStateType.Die)
						{
							infoTag.Enabled = true;
						}
					}

					messageTickers.Trigger(MessageType.Aimed);

					return true;
				})
			.Case(MessageType.UnAimed, () =>
				{
					if (infoTag != null)
					{
						infoTag.Enabled = false;
					}
				})
			.Case<bool>(MessageType.AimedExtra, () => false)
			.Case(MessageType.Warning, () =>
			{
				// Warnings only affect a patrolling soldier. Marking the tag non-scannable means
				// later Aimed messages show it without the sniper camera, and isWarned makes Check
				// start accumulating warningTime.
				if (CurrentEnum == CombatantStateType.Patrol)
				{
					((EnemyTag)infoTag).isScannable = false;

					if (Info != null)
					{
						Info.isWarned = true;
					}

					// The delay is Random.value, which is 0 to 1 s, so soldiers warned together
					// start moving at different times. Each then restarts into Goto toward the
					// cover at the nearest mission point.
					SingletonScript<Handler>.Instance.HandleDelay((message) =>
					{
						var missionPoint = SingletonScript<MissionTerrain>.Instance.FindNearest(gameObject);
						RestartWithState(CombatantStateType.Goto, missionPoint.GetComponent<AbsBlindage>());
					}, UnityEngine.Random.value);
				}
			})
			.Case<bool>(MessageType.IsTarget, () =>
			{
				// Only aiInfo tagged "Target" answers true; a null aiInfo answers false.
				if (aiInfo != null && "Target".Equals(aiInfo.tag))
				{
					return true;
				}

				return false;
			})
		;

		base.Handle<T>(source, switchMessage, messages);
	}

	public override IEnumerator OnTick(CombatantStateType stateType, ItemInput<CombatantStateType> input)
	{
		IEnumerator routine = null;

		// TNT soldiers only know these five states and never consult the base class, so any other
		// state yields once and ends for them.
		if ("TNT".Equals(aiInfo.tag))
		{
			switch (stateType)
			{
				case CombatantStateType.Init:
					routine = Init();
					break;
				case CombatantStateType.Goto:
					// Goto needs an AbsBlindage as its first message, otherwise no routine is
					// made.
					if (input.messages != null && input.messages.Length >= 1 && input.messages[0] is AbsBlindage)
					{
						routine = GotoC((AbsBlindage)input.messages[0]);
					}
					break;
				case CombatantStateType.Idle:
					routine = IdleC();
					break;
				case CombatantStateType.Die:
					routine = DieC(input.messages);
					break;
				case CombatantStateType.TNT:
					routine = TNTC();
					break;
			}
		}
		else
		{
			switch (stateType)
			{
				case CombatantStateType.Patrol:
					routine = PatrolC();
					break;
				case CombatantStateType.Idle1:
					routine = Idle1C();
					break;
			}

			// Other soldiers override only Patrol and Idle1 and fall back to the base class for
			// everything else.
			if (routine == null)
			{
				routine = base.OnTick(stateType, input);
			}
		}

		// An unknown state yields a single frame and ends, and it does not raise onItemEvent.
		if (routine == null)
		{
			yield return null;
			yield break;
		}

		if (onItemEvent != null)
		{
			onItemEvent(this, stateType);
		}

		// The chosen routine is stepped inline, so its yields and waits pass straight through to
		// the tree.
		while (routine.MoveNext())
		{
			yield return routine.Current;
		}
	}

	public override IEnumerator OnTransition(CombatantStateType stateType, ItemInput<CombatantStateType> input)
	{
		IEnumerator e = null;

		// Attack and Aim share one exit routine; any other state yields once.
		switch (stateType)
		{
			case CombatantStateType.Attack:
				e = AttackCTran();
				break;
			case CombatantStateType.Aim:
				e = AttackCTran();
				break;
			case CombatantStateType.UseSkill:
				e = UseSkillCTran();
				break;
		}

		if (e == null)
		{
			yield return null;
			yield break;
		}

		while (e.MoveNext())
		{
			yield return e.Current;
		}
	}

	public override void ChangeWeapon(IWeapon theWeapon)
	{
		// A null weapon is ignored. Otherwise the old weapon is hidden, and the new one is
		// parented to the current hand with a zero local pose.
		if (theWeapon != null)
		{
			if (weapon != null)
			{
				weapon.gameObject.SetActiveRecursively(false);
			}

			weapon = theWeapon as AbsWeapon;
			weapon.gameObject.transform.parent = currentAnimInfo.handTrans;
			weapon.gameObject.transform.localPosition = Vector3.zero;
			weapon.gameObject.transform.localEulerAngles = Vector3.zero;
			weapon.gameObject.SetActiveRecursively(true);

			// Scales the recoil clip so one clip lasts exactly one shot interval. For example, a
			// 0.5 s clip with a 0.25 s Interval gets speed 2.
			combatantAnimation.animation[currentAnimInfo.recoilAnim].speed = combatantAnimation.animation[currentAnimInfo.recoilAnim].length / (weapon as AbsGun).Interval;

			dummyLookAt.childTrans = currentAnimInfo.handTrans;
		}
	}

	public override IEnumerator AimC()
	{
		// The random 0 to 1 s start delay keeps several soldiers from aiming in sync.
		yield return new WaitForSeconds(UnityEngine.Random.value);

		RandomAimPosition();

		var aimAnim = currentAnimInfo.shootAnim;
		combatantAnimation.CrossFade(aimAnim);

		yield return new WaitForSeconds(0.2f);

		dummyLookAt.enabled = true;
		lookAt.enabled = true;

		// Each frame moves both targets 30% of the remaining distance. Starting 1 unit away,
		// 0.7^10 ≈ 0.028, so the targets converge in about ten frames.
		while (Vector3.Distance(dummyLookAt.target, GetAimPosition()) > 0.03f)
		{
			dummyLookAt.target = Vector3.Lerp(dummyLookAt.target,
				GetAimPosition(), 0.3f);

			lookAt.target = Vector3.Lerp(lookAt.target,
				GetAimPosition(), 0.3f);

			yield return null;
		}

		// Subtracts the 0.2 s already waited, so the wait totals one full clip length; a random 1
		// to 3 s hold follows.
		yield return new WaitForSeconds(combatantAnimation.GetAnim(aimAnim).length - 0.2f);

		yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 3f));
	}

	public override IEnumerator AttackC()
	{
		dummyLookAt.enabled = true;
		lookAt.enabled = true;

		while (Vector3.Distance(dummyLookAt.target, GetAimPosition()) > 0.03f)
		{
			dummyLookAt.target = Vector3.Lerp(dummyLookAt.target,
				GetAimPosition(), 0.3f);

			lookAt.target = Vector3.Lerp(lookAt.target,
				GetAimPosition(), 0.3f);

			yield return null;
		}

		var i = 0;

		if (weapon != null)
		{
			for (; ; )
			{
				var use = weapon.Use(this);
				while (use.MoveNext())
				{
					yield return use.Current;
				}

				++i;

				// cart / (1 / rage) is cart × rage. With cart 30 and rage 0.5, at least 15 shots
				// are fired while ammunition lasts. After that, each shot continues with chance
				// 0.6, since Random.value must exceed 0.4. At rage 0.9 or more the burst runs
				// until CartEnough fails.
				if (weapon.CartEnough() && (i < weapon.weaponInfo.cart / (1f / characterInfo.rage) || UnityEngine.Random.value > 0.9f - characterInfo.rage))
				{
					continue;
				}

				break;
			}
		}

		// After the burst, waits 0.5 to 1 s before dropping the aim and turning off a sniper gun's
		// laser.
		yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f, 1f));

		dummyLookAt.enabled = false;
		lookAt.enabled = false;

		if (weapon is SniperGun)
		{
			var gun = (SniperGun)weapon;

			if (gun.laserLine != null)
			{
				gun.laserLine.enabled = false;
			}
		}

		yield return null;
	}

	/// <summary>
	/// OnTransition uses this for both Attack and Aim. Look-at is always disabled, and sniper guns
	/// also lose their laser line.
	/// </summary>
	public virtual IEnumerator AttackCTran()
	{
		if (weapon is SniperGun)
		{
			var gun = (SniperGun)weapon;

			dummyLookAt.enabled = false;
			lookAt.enabled = false;

			if (gun.laserLine != null)
			{
				gun.laserLine.enabled = false;
			}
		}
		else
		{
			dummyLookAt.enabled = false;
			lookAt.enabled = false;
		}

		yield return null;
	}

	/// <summary>
	/// The nearest mission point is measured from the cover held at start. WalkTo reassigns
	/// blindage as soon as it begins a walk, so the test below alternates destinations. First
	/// blindage equals current, so the soldier heads to first; after that walk, current differs, so
	/// it heads back. A walk refused as unavailable leaves blindage unchanged and retries the same
	/// cover. The loop has no exit of its own.
	/// </summary>
	public virtual IEnumerator PatrolC()
	{
		MissionPoint target = SingletonScript<MissionTerrain>.Instance.FindNearest(blindage.gameObject);
		var current = blindage;
		var first = target.GetComponent<AbsBlindage>();

		while (true)
		{
			var dstBlindage = current != blindage ? current : first;

			var e = WalkTo(dstBlindage);
			if (e != null)
			{
				while (e.MoveNext())
				{
					yield return e.Current;
				}
			}

			// Pauses 3 to 10 s at each end of the patrol.
			yield return new WaitForSeconds(UnityEngine.Random.Range(3f, 10f));
		}
	}

	/// <summary>
	/// Repeats IdleC forever with 3 to 10 s pauses; the loop has no exit of its own.
	/// </summary>
	public virtual IEnumerator Idle1C()
	{
		while (true)
		{
			var e = IdleC();
			if (e != null)
			{
				while (e.MoveNext())
				{
					yield return e.Current;
				}
			}

			yield return new WaitForSeconds(UnityEngine.Random.Range(3f, 10f));
		}
	}

	public virtual IEnumerator TNTC()
	{
		combatantAnimation.CrossFade("TNT_idle_left", 0.1f);

		// Shows a 15 s load on the tag, matching the wait below.
		TaskManager.Instance.Submit(new UIEnemyLoadTask((EnemyTag)infoTag, true, 15f));

		yield return new WaitForSeconds(15f);

		TaskManager.Instance.Submit(new UIEnemyLoadTask((EnemyTag)infoTag, false, 15f));

		TaskManager.Instance.Submit(new SoundEffectTask("fx_explode2", gameObject.transform.position, false));

		// After 15 s the soldier sends an Explode message through the input controller and passes
		// itself as the payload. It also spawns a 4 s ground smoke effect and publishes a "TNT"
		// event.
		SingletonScript<GameManager>.Instance.inputController.Handle(this, MessageType.Explode, this);
		SingletonScript<EffectsManager>.Instance.Effect(selfTransform.position, selfTransform.rotation, EffectsManager.EffectType.WFXM_ExplosiveSmokeGroundSmall, 4f);

		GameContext.Instance.SetKv<string>("tmp_event_trigger", "TNT", "TNT", this);
	}

	public override void Damage(IWeapon w)
	{
		AbsShooterHit hit = null;

		// A shot lands only if the ray from the fire position hits something and Random.value ≤
		// rage. Rage therefore acts as the hit chance: with 0.3, about 30% of shots reach
		// GameManager.Attack.
		if (GetAimHit(out hit) && UnityEngine.Random.value <= characterInfo.rage)
		{
			SingletonScript<GameManager>.Instance.Attack(hit.gameObject, gameObject, hit);
		}
	}

	public override IEnumerator DieC(params object[] messageParams)
	{
		// Started as a separate coroutine so an interrupted skill still restores tmpWeapon and
		// hides its projector while dying proceeds.
		StartCoroutine(UseSkillCTran());

		dummyLookAt.enabled = false;
		lookAt.enabled = false;

		Drop();

		if (blindage != null)
		{
			blindage.OnLeave(this);
		}

		running = false;

		navMeshAgent.enabled = false;

		for (int i = 0; i < skills.Count; i++)
		{
			skills[i].Stop();
		}

		// Turns the soldier toward the player's input controller, with the target's height
		// flattened to 0.
		Vector3 destination = SingletonScript<GameManager>.Instance.inputController.transform.position;
		destination.y = 0f;
		transform.LookAt(destination);

		// Every death source currently plays the same GetDieAnim clip.
		ShooterMessageHelper.OnType(messageParams)
			.Case<AbsCombatantController, AbsShooterHit>((item, hit) =>
				{
					combatantAnimation.CrossFade(GetDieAnim());
				})
			.Case<GrenadeItem>((grenade) =>
				{
					combatantAnimation.CrossFade(GetDieAnim());
				})
			.Case<RpgItem>((rpg) =>
				{
					combatantAnimation.CrossFade(GetDieAnim());
				})
			.Default(() =>
				{
					combatantAnimation.CrossFade(GetDieAnim());
				});

		if (SysInfoManager.IsSysLevelHigh)
		{
			// The integer Range excludes its maximum, so the clip suffix is 2 to 6.
			SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_dead" + UnityEngine.Random.Range(2, 7), false);
		}

		if (aiInfo != null && "Target".Equals(aiInfo.tag))
		{
			GameContext.Instance.SetKv<string>("tmp_event_trigger", "Target", "Target", this);
		}

		if (aiInfo != null && "Hostage".Equals(aiInfo.tag))
		{
			GameContext.Instance.SetKv<string>("tmp_event_trigger", "Hostage", "Hostage", this);
		}

		TaskManager.Instance.Submit(new UIEnemyLoadTask((EnemyTag)infoTag, false, 15f));

		// The body stays for 5 s before cleanup. Clearing aiInfo makes Check and IsTarget treat
		// the soldier as having no AI info.
		yield return new WaitForSeconds(5f);

		aiInfo = null;

		for (int i = 0; i < weapons.Count; i++)
		{
			UnityEngine.Object.Destroy(weapons[i].gameObject);
		}

		weapon = null;
		weapons.Clear();

		if (blindage != null)
		{
			blindage.onItemEvent -= OnBlindageEvent;
			blindage.OnLeave(this);
			blindage.CurrentShirker = null;
			blindage = null;
		}

		// Removes everything still attached to both hands, counting down so removal does not
		// disturb the indices.
		for (int i = leftInfo.handTrans.childCount - 1; i >= 0; --i)
		{
			UnityEngine.Object.Destroy(leftInfo.handTrans.GetChild(i).gameObject);
		}

		for (int i = rightInfo.handTrans.childCount - 1; i >= 0; --i)
		{
			UnityEngine.Object.Destroy(rightInfo.handTrans.GetChild(i).gameObject);
		}

		// Hands the object back to the pool after all references to cover and weapons are dropped.
		recycleItem.Release();
	}

	public override void Restart()
	{
		base.Restart();

		if (rpg != null)
		{
			// The rocket launcher is hidden until UseRpg equips it.
			rpg.gameObject.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Casts up to 999 units along the barrel. It ignores the layers built into the mask, so a
	/// soldier's own side and helper colliders do not block the shot.
	/// </summary>
	bool GetAimHit(out AbsShooterHit hit)
	{
		var r = new Ray(weapon.firePosition.transform.position, weapon.firePosition.transform.forward);

		if (layerMask == -1)
		{
			layerMask = LayerHelper.ExceptLayer(new int[] { LayerMask.NameToLayer("Enermy"), LayerMask.NameToLayer("DummyLookAt"), LayerMask.NameToLayer("IK"), LayerMask.NameToLayer("Bullet") });
		}

		return ShooterHitHelper.Raycast(r, out hit, 999f, layerMask);
	}

	public override bool IsSkillAvailable(int index)
	{
		// While Info still has untriggered scripted triggers, every skill is unavailable. Skills
		// may run only after all triggers have fired, unless a trigger starts one itself through
		// Check.
		if (Info != null && !Info.IsAllTriggered())
		{
			return false;
		}

		return base.IsSkillAvailable(index);
	}

	public override IEnumerator UseSkillC(Jalrinor.Shooter.Skills.AbsSkill skill)
	{
		// On lower system levels this coroutine ends at once without using the skill.
		if (SysInfoManager.IsSysLevelHigh)
		{
			dummyLookAt.enabled = false;
			lookAt.enabled = false;

			// Dispatches by skill type to the three use routines. An unmatched type leaves e null
			// and yields once.
			var e = ShooterMessageHelper.OnTypeC(skill)
				.Case<GrenadeSkill>(UseGrenade)
				.Case<HealSkill>(UseHeal)
				.Case<RpgSkill>(UseRpg)
				.coroutine;

			if (e != null)
			{
				while (e.MoveNext())
				{
					yield return e.Current;
				}
			}
			else
			{
				yield return null;
			}
		}
	}

	public virtual IEnumerator UseSkillCTran()
	{
		// Restores the gun saved by UseRpg. It does so before clearing the subscription and
		// projector, so an aborted RPG shot leaves the soldier armed as before.
		if (tmpWeapon != null)
		{
			ChangeWeapon(tmpWeapon);
			tmpWeapon = null;
		}

		if (runningSkillDisposable != null)
		{
			runningSkillDisposable.Dispose();
			runningSkillDisposable = null;
		}

		ShooterMessageHelper.OnType(runningSkill)
			.Case<GrenadeSkill>((theSkill) =>
				{
					theSkill.EnableProjector(false);
					theSkill.EnableGrenade(currentAnimInfo.throwHandTrans, false);
				})
			.Case<RpgSkill>((theSkill) =>
				{
					theSkill.EnableProjector(false);
				});

		dummyLookAt.enabled = false;
		lookAt.enabled = false;

		// Yields the tree's SKIP value rather than null.
		yield return Jalrinor.Ai.BehaviorTree.AbsBehaviorTree<ItemInput<CombatantStateType>>.SKIP;
	}

	private IEnumerator UseGrenade(GrenadeSkill theSkill)
	{
		if (aimTrans != null)
		{
			// Warns the current Target, then captures the aim position before RandomAimPosition,
			// so the grenade lands at the point aimed at before the jitter.
			SingletonScript<GameManager>.Instance.Handle(this, Target, MessageType.Warning, theSkill);

			combatantAnimation.CrossFade(currentAnimInfo.hideAnim);

			runningSkill = theSkill;

			var aimPosition = GetAimPosition();

			RandomAimPosition();

			theSkill.EnableProjector(true);

			theSkill.EnableGrenade(currentAnimInfo.throwHandTrans, true);

			theSkill.InitProjector(aimPosition);

			theSkill.UpdateProjector(aimPosition);

			// Redraws the projector at the fixed landing point every frame until it is disposed.
			var ds = Observable.EveryUpdate().Subscribe(_ =>
			{
				theSkill.UpdateProjector(aimPosition);
			});

			runningSkillDisposable = ds;

			SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_grenade", false);

			// The wind-up is 3 − rage seconds, so rage 0.5 waits 2.5 s; a rage of 3 or more
			// removes it.
			yield return new WaitForSeconds(3f - characterInfo.rage * 1f);

			theSkill.srcPosition = currentAnimInfo.throwHandTrans.position;
			theSkill.dstPosition = aimPosition;

			combatantAnimation.CrossFade(currentAnimInfo.throwAnim);

			// The 0.3 s wait lets the throw animation reach release before the held grenade is
			// hidden and the skill starts.
			yield return new WaitForSeconds(0.3f);

			theSkill.EnableGrenade(currentAnimInfo.throwHandTrans, false);
			theSkill.Start();

			yield return new WaitForSeconds(3f);

			ds.Dispose();
			runningSkillDisposable = null;

			theSkill.EnableProjector(false);

			runningSkill = null;
		}
		else
		{
			runningSkill = null;

			yield return null;
		}
	}

	private IEnumerator UseHeal(HealSkill theSkill)
	{
		// Healing targets the soldier itself and finishes in one step, so runningSkill is cleared
		// straight away.
		runningSkill = theSkill;

		theSkill.target = this;

		theSkill.Start();

		runningSkill = null;

		yield return null;
	}

	private IEnumerator UseRpg(RpgSkill theSkill)
	{
		if (aimTrans != null)
		{
			SingletonScript<GameManager>.Instance.Handle(this, Target, MessageType.Warning, theSkill);

			runningSkill = theSkill;

			var aimPosition = GetAimPosition();

			// Saves the current gun unless it is already the rocket launcher.
			if (!(weapon is Rpg))
			{
				tmpWeapon = weapon;
			}

			RandomAimPosition();

			ChangeWeapon(rpg);

			combatantAnimation.CrossFade(currentAnimInfo.rpgAnim);

			dummyLookAt.enabled = true;
			lookAt.enabled = true;

			while (Vector3.Distance(dummyLookAt.target, GetAimPosition()) > 0.03f)
			{
				dummyLookAt.target = Vector3.Lerp(dummyLookAt.target,
					GetAimPosition(), 0.3f);

				lookAt.target = Vector3.Lerp(lookAt.target,
					GetAimPosition(), 0.3f);

				yield return null;
			}

			yield return new WaitForSeconds(0.3f);

			theSkill.EnableProjector(true);

			theSkill.InitProjector(aimPosition);

			theSkill.UpdateProjector(aimPosition);

			var ds = Observable.EveryUpdate().Subscribe(_ =>
			{
				theSkill.UpdateProjector(aimPosition);
			});

			runningSkillDisposable = ds;

			SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_rpg", false);

			// Same 3 − rage wind-up as the grenade, with the projector pinned to the aim position
			// captured before the jitter.
			yield return new WaitForSeconds(3f - characterInfo.rage * 1f);

			theSkill.target = aimPosition;
			theSkill.firePosition = rpg.firePosition;
			theSkill.missile = ((Rpg)rpg).missile;
			theSkill.Start();

			yield return new WaitForSeconds(3f);

			theSkill.EnableProjector(false);

			ds.Dispose();
			runningSkillDisposable = null;

			// Re-equips the saved gun, but tmpWeapon stays set, so UseSkillCTran equips it again
			// and clears it when the UseSkill state is left.
			ChangeWeapon(tmpWeapon);

			runningSkill = null;

			dummyLookAt.enabled = false;
			lookAt.enabled = false;
		}
		else
		{
			runningSkill = null;

			yield return null;
		}
	}

	/// <summary>
	/// Runs each frame while alive and with Info. warningTime accrues only after a warning, but
	/// generateTime always accrues. Each frame handles at most one trigger from NextTrigger, then
	/// returns.
	/// </summary>
	public virtual void Check()
	{
		if (Info != null && CurrentEnum != CombatantStateType.Die)
		{
			if (Info.isWarned)
			{
				Info.warningTime += SingletonScript<GameManager>.Instance.DeltaTimeGame;
			}

			Info.generateTime += SingletonScript<GameManager>.Instance.DeltaTimeGame;


			AIInfo.AbsAITrigger trigger = Info.NextTrigger();
			if (trigger != null)
			{
				switch (trigger.actionName)
				{
					// A disappearing soldier publishes the action name, leaves its cover, raises
					// Disappear, and goes back to the pool instead of dying.
					case "Disappear":
					case "Disappear_failed":
						trigger.triggered = true;
						GameContext.Instance.SetKv<string>("tmp_event_trigger", trigger.actionName);
						if (CurrentBlindage != null)
						{
							blindage.onItemEvent -= OnBlindageEvent;
							CurrentBlindage.OnLeave(this);
							CurrentBlindage = null;
						}
						onItemEvent(this, CombatantStateType.Disappear);
						recycleItem.Release();
						return;
					case "Patrol":
						trigger.triggered = true;
						ChangeState(CombatantStateType.Patrol);
						return;
					case "Idle":
						trigger.triggered = true;
						ChangeState(CombatantStateType.Idle1);
						return;
					case "Boss":
						trigger.triggered = true;
						TaskManager.Instance.Submit(new UIBossComingTask());
						return;
					// Each skill trigger resets the commander's ticker and locker and this
					// soldier's ticker for that message. It tags the tree input with the message
					// type, then requests UseSkill with the matching skill.
					case "GrenadeSkill":
						commander.messageTickers.ResetTicker(MessageType.UseGrenade);
						commander.messagelockers.ResetTicker(MessageType.UseGrenade);
						messageTickers.ResetTicker(MessageType.UseGrenade);
						trigger.triggered = true;
						behaviorTree.input.tags = new object[] { MessageType.UseGrenade };
						ChangeState(CombatantStateType.UseSkill, FindSkill<GrenadeSkill>());
						return;
					case "HealSkill":
						commander.messageTickers.ResetTicker(MessageType.UseHeal);
						commander.messagelockers.ResetTicker(MessageType.UseHeal);
						messageTickers.ResetTicker(MessageType.UseHeal);
						trigger.triggered = true;
						behaviorTree.input.tags = new object[] { MessageType.UseHeal };
						ChangeState(CombatantStateType.UseSkill, FindSkill<HealSkill>());
						return;
					case "RpgSkill":
						commander.messageTickers.ResetTicker(MessageType.UseRpg);
						commander.messagelockers.ResetTicker(MessageType.UseRpg);
						messageTickers.ResetTicker(MessageType.UseRpg);
						trigger.triggered = true;
						behaviorTree.input.tags = new object[] { MessageType.UseRpg };
						ChangeState(CombatantStateType.UseSkill, FindSkill<RpgSkill>());
						return;
					case "Gen":
						trigger.triggered = true;
						// Publishes this soldier's character_id under "carrier_gen".
						GameContext.Instance.SetKv<string>("carrier_gen", aiInfo.character_id);
						return;
					case "TNT":
						trigger.triggered = true;
						ChangeState(CombatantStateType.TNT);
						return;
				}

				// Any other action name is read as the name of a mission point. The trigger is
				// marked, and Goto is requested, only when that point's cover is free or already
				// held by this soldier. Otherwise the trigger stays untriggered.
				MissionPoint missionPoint = SingletonScript<MissionTerrain>.Instance.FindMissionPoint(trigger.actionName);
				AbsBlindage pointBlindage = missionPoint.GetComponent<AbsBlindage>();
				if (pointBlindage != null && (pointBlindage.IsAvailable || pointBlindage.CurrentShirker == this))
				{
					trigger.triggered = true;
					ChangeState(CombatantStateType.Goto, pointBlindage);
				}
			}
		}
	}

	/// <summary>
	/// Re-running ChangeWeapon moves the current weapon to the new hand and recomputes the recoil
	/// speed.
	/// </summary>
	public override void SetAnimInfo(AnimInfo animInfo)
	{
		base.SetAnimInfo(animInfo);

		ChangeWeapon(weapon);
	}

	/// <summary>
	/// A target that is null or unavailable skips the walk and yields once. Otherwise the soldier
	/// releases its old cover and subscribes to the new one. It assigns blindage before moving,
	/// which PatrolC relies on.
	/// </summary>
	public virtual IEnumerator WalkTo(IBlindage targetBlindage)
	{
		if (targetBlindage != null && targetBlindage.IsAvailable)
		{
			if (blindage != null)
			{
				blindage.onItemEvent -= OnBlindageEvent;
				blindage.OnLeave(this);
			}

			targetBlindage.OnPreArrive(this);

			((AbsBlindage)targetBlindage).onItemEvent += OnBlindageEvent;
			var dstBlindage = (AbsBlindage)targetBlindage;
			blindage = dstBlindage;

			// Walking speed 1, against GotoC's running speed 4.
			navMeshAgent.speed = 1f;
			navMeshAgent.enabled = true;
			navMeshAgent.SetDestination(dstBlindage.shirkerPosition.position);

			// One frame plus 0.2 s gives the agent time to build a path before remainingDistance
			// is read.
			yield return null;

			yield return new WaitForSeconds(0.2f);

			// Walks while more than 0.1 units remain, calling OnGoto and crossfading to "walk"
			// each frame. It stops early if the cover or the transform disappears.
			while (dstBlindage != null && selfTransform != null &&
				navMeshAgent.remainingDistance > 0.1f &&
				!(navMeshAgent.remainingDistance != float.PositiveInfinity &&
				navMeshAgent.pathStatus == NavMeshPathStatus.PathComplete &&
				navMeshAgent.remainingDistance <= 0.1f)
				)
			{
				targetBlindage.OnGoto(this);
				combatantAnimation.CrossFade("walk");

				yield return null;
			}

			if (targetBlindage != null)
			{
				targetBlindage.OnArrive(this);
			}

			// Turns to face the cover's rotation, within 5°. The lerp factor is deltaTime /
			// changeLegRotateTime; for example, a 0.5 s time at 60 fps gives about 0.033 per
			// frame.
			var destRotation = TargetRotation(dstBlindage);
			while (selfTransform != null && dstBlindage != null && Quaternion.Angle(selfTransform.rotation, destRotation) > 5f)
			{
				selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, destRotation, Time.deltaTime / SingletonScript<ShooterGameTricker>.Instance.changeLegRotateTime);

				yield return null;
			}

			SetAnimInfo(rightInfo);

			// Truncating Range(0, 8.99) gives indices 0 to 8, covering all nine idle clips.
			combatantAnimation.CrossFade(sIdles[(int)UnityEngine.Random.Range(0f, sIdles.Length - 0.01f)], 0.5f);
		}

		yield return null;
	}

	public virtual void OnWalkTo(IBlindage targetBlindage)
	{
	}

	public override void OnGoto(IBlindage blindage)
	{
		// TNT soldiers run with their own clip; all others use the standard run.
		if (Info.tag.Equals("TNT"))
		{
			combatantAnimation.CrossFade("TNT_run_left", 0.1f);
		}
		else
		{
			combatantAnimation.CrossFade("stand_run_left", 0.1f);
		}
	}

	public override IEnumerator GotoC(IBlindage targetBlindage)
	{
		dummyLookAt.enabled = false;
		lookAt.enabled = false;

		// Runs at speed 4 with look-at disabled, then restores the current hand's rotate offset
		// once the base move completes.
		navMeshAgent.speed = 4f;

		var e = base.GotoC(targetBlindage);

		if (e != null)
		{
			while (e.MoveNext())
			{
				yield return e.Current;
			}
		}

		lookAt.rotateOffset = currentAnimInfo.rotateOffset;
	}
}
