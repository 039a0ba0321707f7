/*
 * Drives an AI drone combatant through Unity coroutines that play named clips on uavAnimation and
 * move and turn that animation's parent transform. During an attack the parent is turned toward
 * the aim point before the base attack coroutine is stepped inside this one, and its local pose is
 * restored afterwards. Moving to a blindage hands off blindage event subscriptions, steers a
 * NavMeshAgent and then turns in place before arrival callbacks. Dying hides every MeshRenderer,
 * waits half a second, leaves the blindage and releases recycleItem.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Shooter.Messages;
using Jalrinor.Tasks;

public class AIUavController : AICarrierController
{
    public Transform	tmpTrans;
    public Animation 	uavAnimation;

    /// <summary>
    /// Parent local position captured before each attack; AttackC and AttackCTran write it back to
    /// undo the aiming turn.
    /// </summary>
    Vector3	origPosition;

	public override void Awake() {
		base.Awake();
        origPosition = uavAnimation.transform.parent.localPosition;
        // Helper transform used only to work out a look rotation without moving the real parent.
        tmpTrans = new GameObject("tmpTrans").transform;
	}

    public override IEnumerator CrouchC()
    {
        uavAnimation.CrossFade("u_idle_01", 0.1f);
        yield return null;
    }

	public override IEnumerator AttackC() {
        origPosition = uavAnimation.transform.parent.localPosition;
        // Copying the parent's pose onto the helper lets LookAt yield the final aim rotation while
        // the parent is turned gradually below.
        tmpTrans.position = uavAnimation.transform.parent.position;
        tmpTrans.rotation = uavAnimation.transform.parent.rotation;
        tmpTrans.LookAt(this.GetAimPosition());
        var aimRotation = tmpTrans.rotation;
        // Each frame closes a fraction deltaTime/changeLegRotateTime of the remaining angle, e.g.
        // 0.02/0.5 = 4%, so the loop stops once within 5 degrees.
        while (Quaternion.Angle(uavAnimation.transform.parent.rotation, aimRotation) > 5){
            uavAnimation.transform.parent.rotation = Quaternion.Lerp(uavAnimation.transform.parent.rotation, aimRotation, Time.deltaTime/ShooterGameTricker.Instance.changeLegRotateTime);
            yield return null;
        }

        //屏蔽发射时左右晃动
        uavAnimation.transform.parent.LookAt(this.GetAimPosition());

        // Iterator bodies run only on MoveNext, so the attack clip starts before any base step,
        // and yielding Current keeps the base's waits intact.
        var coroutine = base.AttackC();
        uavAnimation.CrossFade("u_attack_01", 0.1f);
        while (coroutine.MoveNext()){
            yield return coroutine.Current;
        }
        uavAnimation.transform.parent.localPosition = origPosition;
        uavAnimation.transform.parent.localEulerAngles = Vector3.zero;
	}

    public override IEnumerator AttackCTran()
    {
        // Resets the parent's local pose before the base transition, so a transition does not keep
        // an aiming turn.
        uavAnimation.transform.parent.localPosition = origPosition;
        uavAnimation.transform.parent.localEulerAngles = Vector3.zero;
        var coroutine = base.AttackCTran();
        while (coroutine.MoveNext()){
            yield return coroutine.Current;
        }
    }

	/// <summary>
	/// Left empty although GotoC calls it every frame while travelling.
	/// </summary>
	public override void OnGoto(IBlindage blindage) {
	}

    public override IEnumerator GotoC(IBlindage targetBlindage) {
        SingletonScript<ShooterSoundManager>.Instance.PlayEffect(CarrierSound(), false);
        running = true;
        // A null or unavailable target skips all movement and just clears running.
        if (targetBlindage != null && targetBlindage.IsAvailable) {
            // Unsubscribing from and leaving the current blindage first stops its events from
            // reaching this carrier after the switch.
            if (blindage != null) {
                blindage.onItemEvent -= OnBlindageEvent;
                blindage.OnLeave(this);
                OnLeave(blindage);
            }
            targetBlindage.OnPreArrive(this);

            ((AbsBlindage)targetBlindage).onItemEvent += OnBlindageEvent;
            var tBlindage = (AbsBlindage)targetBlindage;
            blindage = tBlindage;
            navMeshAgent.enabled = true;
            navMeshAgent.SetDestination(tBlindage.shirkerPosition.position);
            uavAnimation.CrossFade("u_fly_01", 0.1f);
            yield return null;

            // The extra wait gives SetDestination time to produce a path before remainingDistance
            // is tested.
            yield return new WaitForSeconds(0.2f);

            // Travel ends within 3 units of the shirker position, or when running is cleared or
            // the state leaves goto.
            while (running &&  IsGoto(CurrentEnum) && tBlindage != null && selfTransform != null
                    && navMeshAgent.remainingDistance > 3
                    && (navMeshAgent.remainingDistance == float.PositiveInfinity || navMeshAgent.pathStatus != NavMeshPathStatus.PathComplete || navMeshAgent.remainingDistance > 0.1f)) {
                targetBlindage.OnGoto(this);
                this.OnGoto(targetBlindage);
                yield return null;
            }

            var targetRotation = this.TargetRotation(tBlindage);
            // Turns in place, with the same lerp rule as aiming, until within 5 degrees of the
            // blindage's rotation.
            while (running && IsGoto(CurrentEnum) && selfTransform != null && tBlindage != null &&  Quaternion.Angle(selfTransform.rotation, targetRotation) > 5) {
                selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, targetRotation, Time.deltaTime/ShooterGameTricker.Instance.changeLegRotateTime);
                yield return null;
            }

            if (targetBlindage != null) {
                targetBlindage.OnArrive(this);
            }

            // The pre-arrive coroutine is stepped inline so OnArrive runs only after it finishes.
            var coroutine = OnPreArrive(targetBlindage);
            if (coroutine != null) {
                while (coroutine.MoveNext()){
                    yield return coroutine.Current;
                }
            }

            OnArrive(targetBlindage);
        }
        running = false;
        yield return null;
	}

	public override IEnumerator DieC(params object[] messageParams) {
        // The skill transition runs as its own coroutine alongside this one.
        StartCoroutine(UseSkillCTran());

        running = false;
        navMeshAgent.enabled = false;
        // Only a combatant tagged "Target" writes this context key on death.
        if (aiInfo != null && "Target".Equals(aiInfo.tag)) {
            Singleton<GameContext>.Instance.SetKv<string>("tmp_event_trigger", "Target");
        }
        SingletonScript<EffectsManager>.Instance.Effect(selfTransform.position, selfTransform.rotation, EffectsManager.EffectType.WFXM_ExplosiveSmokeGroundSmall, 4);
        SingletonScript<GameManager>.Instance.inputController.Handle(this, MessageType.Explode, this);
        Singleton<TaskManager>.Instance.Submit(new SoundEffectTask("fx_explode2", gameObject.transform.position, false));
        SingletonScript<ShooterSoundManager>.Instance.StopEffect(CarrierSound());

        // Renderers are hidden rather than destroyed, so the object stays alive through the wait
        // below.
        var meshRenders = gameObject.GetComponentsInChildren<MeshRenderer>();
        for (int i=0; i<meshRenders.Length; ++i) {
            meshRenders[i].enabled = false;
        }

        yield return new WaitForSeconds(0.5f);

        if (blindage != null) {
            blindage.onItemEvent -= OnBlindageEvent;
            blindage.OnLeave(this);
            blindage = null;
        }
 
        // Runs only after the blindage is left and cleared.
        recycleItem.Release();
	}
        

    public override string CarrierSound()
    {
        // Same clip is started in GotoC and stopped in DieC.
        return "fx_uav";
    }
}
