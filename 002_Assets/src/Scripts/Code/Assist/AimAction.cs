/*
 * Drives an aiming camera rig each frame. Rotate, Recoil, SetAcc and a shake timer feed angle
 * offsets, and Calc turns them into rotations of an IK parent bone and a look-at parent bone. The
 * rig then places a follower transform that LateUpdate copies onto theTransform. Init must run
 * before Calc or CalcEuler, because those use the helper transforms and sphere colliders it
 * creates. Enter with a Vector3 message starts a timed aim toward that point before the rig
 * returns to free following.
 */
using UnityEngine;

public class AimAction : AbsCameraAction
{
    public Transform theTransform;

    public Transform ikTransform;
    public Transform ikRefrenceTrans;
    public Transform ikChildTrans;
    public Transform ikParentTrans;
    public Transform ikTempChildTrans;
    public Transform ikTempParentTrans;
    public Transform ikTempTargetTrans;
    public SphereCollider ikSphere;
    public Vector3 euler;
    public Vector2 eulerXRange;
    public Vector2 eulerYRange;
    public Vector2 eulerZRange;

    public Vector3 dlaTarget;
    public Transform dlaTransform;
    public Transform dlaReferenceTrans;
    public Transform dlaChildTrans;
    public Transform dlaParentTrans;
    public Transform dlaTempChildTrans;
    public Transform dlaTempParentTrans;
    public Transform dlaTempTargetTrans;
    public SphereCollider dlaSphere;

    public Transform ftTransform;
    public Transform ftTargetTransform;
    public Vector3 ftPositionOffset;
    public Vector3 ftRotationOffset;

    public bool withRecoil;//是否有后坐力
    public float recoilTime;
    public float recoil = 1f;//后坐力大小
    public float recoilTimeStep = 0.1f;//后坐力ime递减速度
    public float recoilTimeScale = 1f;//后坐力过程速度
    public AnimationCurve recoilCurveX;
    public AnimationCurve recoilCurveY;

    public float followTime = 1f;
    public float currentTime;
    private int forCount = 1;

    private bool inited;

    public bool isLateUpdate;

    public Vector3 tempEuler;
    public Vector3 tempDlaTarget;

    /// <summary>
    /// Lerping from euler to euler plus offset adds offset*rotateScale scaled by t*rotateT, which
    /// Lerp clamps to 0..1. Each axis is then clamped to its range, where the range's x is the
    /// minimum and its y is the maximum.
    /// </summary>
    public override void Rotate(Vector3 offset, float t)
    {
        euler = Vector3.Lerp(euler, euler + offset * rotateScale, t * rotateT);

        euler.x = Mathf.Min(Mathf.Max(eulerXRange.x, euler.x), eulerXRange.y);
        euler.y = Mathf.Min(Mathf.Max(eulerYRange.x, euler.y), eulerYRange.y);
        euler.z = Mathf.Min(Mathf.Max(eulerZRange.x, euler.z), eulerZRange.y);
    }

    public override void Recoil(float value)
    {
        // Steps recoilTime by recoilTimeStep, downward if the step would reach 1 or more. For
        // example, with recoilTime 0.95 and step 0.1 the sum is 1.05, so the result is 0.85.
        recoilTime = recoilTime + recoilTimeStep >= 1 ? recoilTime - recoilTimeStep : recoilTime + recoilTimeStep;
    }

    public override void SetAcc(int value)
    {
        // Lower values give stronger recoil. A value of 0 gives 10*100/50 = 20, a value of 60
        // gives 8, and any value of 100 or more gives 0.
        recoil = 10f * Mathf.Max(0, 100 - value) / 50;
    }

    public override void Refresh()
    {
    }

    public override void Enter(ICameraAction lastAction, params object[] messages)
    {
        // A Vector3 message is an aim point: euler is solved for it and currentTime is reset, so
        // Calc runs its transition branch until enterTime has passed.
        ShooterMessageHelper.OnType(messages)
        .Case((Vector3 position) =>
        {
            tempDlaTarget = position;
            euler = CalcEuler(tempDlaTarget);
            currentTime = 0;
        })
        ;

        // Syncing the follower to theTransform makes the first transition frames blend from the
        // current camera pose.
        ftTransform.position = theTransform.position;
        ftTransform.rotation = theTransform.rotation;
        entered = true;
        enabled = true;
    }

    public void Awake()
    {
        Init();
    }

    public override void Init()
    {
        // Guard so Awake and external callers can both call Init without creating duplicate helper
        // objects.
        if (inited)
        {
            return;
        }

        inited = true;

        if (ikTransform == null)
        {
            ikTransform = transform;
        }

        if (ikTempChildTrans == null)
        {
            ikTempChildTrans = new GameObject("ikTempChildGo").transform;
            ikTempChildTrans.parent = ikTransform;
        }

        if (ikTempParentTrans == null)
        {
            ikTempParentTrans = new GameObject("ikTempParentGo").transform;
            ikTempParentTrans.parent = ikTransform;
            // The temp parent sits on the "IK" layer with a sphere collider. CalcEuler raycasts
            // against only that layer to find where the child's forward line meets a sphere around
            // the parent.
            ikTempParentTrans.gameObject.layer = LayerMask.NameToLayer("IK");
            ikSphere = Jalrinor.Components.ComponentHelper.Get<SphereCollider>(ikTempParentTrans.gameObject);
            ikSphere.radius = 10f;
        }

        if (ikTempTargetTrans == null)
        {
            ikTempTargetTrans = new GameObject("ikTempTargetGo").transform;
            ikTempTargetTrans.parent = ikTransform;
        }

        if (dlaTransform == null)
        {
            dlaTransform = transform;
        }

        if (dlaTempChildTrans == null)
        {
            dlaTempChildTrans = new GameObject("dlaTempChildGo").transform;
        }

        if (dlaTempParentTrans == null)
        {
            dlaTempParentTrans = new GameObject("dlaTempParentGo").transform;
            dlaTempParentTrans.gameObject.layer = LayerMask.NameToLayer("DummyLookAt");
            dlaSphere = Jalrinor.Components.ComponentHelper.Get<SphereCollider>(dlaTempParentTrans.gameObject);
            dlaSphere.radius = 10f;
        }

        if (dlaTempTargetTrans == null)
        {
            dlaTempTargetTrans = new GameObject("dlaTempTargetGo").transform;
            dlaTempTargetTrans.parent = dlaTransform;
        }

        dlaTempChildTrans.parent = dlaTransform;
        dlaTempParentTrans.parent = dlaTransform;

        if (ftTransform == null)
        {
            ftTransform = new GameObject("ftTransformGo").transform;
        }

        // Starting currentTime past enterTime makes Calc begin in the follow branch when no Enter
        // has occurred.
        currentTime = enterTime + 1f;
    }

    public void LateUpdate()
    {
        // While time is paused the rig stops updating, unless isLateUpdate is set.
        if (Time.timeScale <= 0 && !isLateUpdate)
        {
            return;
        }

        Calc();

        theTransform.position = ftTransform.position;
        theTransform.rotation = ftTransform.rotation;
    }

    public void Calc()
    {
        // t is the share of the remaining transition that this frame covers, so the FOV reaches
        // its target at enterTime. For example, with enterTime 0.5, currentTime 0.3 and a 0.02
        // delta, t is 0.1.
        var t = (enterTime > 0) && (enterTime - currentTime > 0) ? Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime / (enterTime - currentTime) : 1;

        currentTime += Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime;

        LerpFov(targetCamera.fieldOfView, cameraFov, t);

        if (currentTime > enterTime)
        {
            t = followTime > 0 ? Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime / followTime : 1;

            // In the follow state, the look-at target is a point 10 units ahead of the follower.
            dlaTarget = ftTransform.position + ftTransform.rotation * new Vector3(0f, 0f, 10f);
        }
        else
        {
            // During the transition, euler is re-solved every frame toward the fixed aim point,
            // because the bones move.
            euler = CalcEuler(tempDlaTarget);
            dlaTarget = tempDlaTarget;
        }

        recoilTime = Mathf.Max(0, recoilTime);

        // Recoil is subtracted on x and added on y. Shake adds a random 0.5 to 1 times shake,
        // scaled by the remaining shakeTime, so it fades out as the timer runs down.
        tempEuler.x = Mathf.Min(Mathf.Max(eulerXRange.x, euler.x), eulerXRange.y) - (withRecoil && recoilTime > 0 ? recoilCurveX.Evaluate(recoilTime) * recoil : 0) + (shakeTime > 0 ? (UnityEngine.Random.Range(0.5f, 1f) * shake * shakeTime) : 0);
        tempEuler.y = Mathf.Min(Mathf.Max(eulerYRange.x, euler.y), eulerYRange.y) + (withRecoil && recoilTime > 0 ? recoilCurveY.Evaluate(recoilTime) * recoil : 0) + (shakeTime > 0 ? (UnityEngine.Random.Range(0.5f, 1f) * shake * shakeTime) : 0);
        tempEuler.z = Mathf.Min(Mathf.Max(eulerZRange.x, euler.z), eulerZRange.y);

        // Decays recoilTime in proportion to itself. For example, 0.5 with a 0.02 delta and a
        // scale of 1 becomes 0.49.
        recoilTime -= Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime * recoilTime * recoilTimeScale;

        recoilTime = Mathf.Max(0, recoilTime);

        shakeTime -= Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime;

        ikTempChildTrans.position = ikChildTrans.position;
        ikTempChildTrans.rotation = ikChildTrans.rotation;
        ikTempParentTrans.position = ikParentTrans.position;
        ikTempParentTrans.rotation = ikParentTrans.rotation;

        // With the parent hung under the child, turning the child to reference*tempEuler swings
        // the parent about the child's pivot.
        ikTempParentTrans.parent = ikTempChildTrans;

        ikTempChildTrans.rotation = ikRefrenceTrans.rotation * Quaternion.Euler(tempEuler);

        ikTempParentTrans.parent = ikTransform;
        ikTempChildTrans.parent = ikTempParentTrans;

        // Re-nesting the child under the parent and restoring the parent's position keeps the new
        // rotation but cancels the swing's translation. The parent bone then rotates in place, so
        // the child ends up at the wanted angle.
        ikTempParentTrans.position = ikParentTrans.position;

        ikTempParentTrans.parent = ikTransform;
        ikTempChildTrans.parent = ikTransform;

        ikParentTrans.position = ikTempParentTrans.position;
        ikParentTrans.rotation = ikTempParentTrans.rotation;

        dlaTempChildTrans.position = dlaChildTrans.position;
        dlaTempChildTrans.rotation = dlaChildTrans.rotation;
        dlaTempParentTrans.position = dlaParentTrans.position;
        dlaTempParentTrans.rotation = dlaParentTrans.rotation;

        float distance = Vector3.Distance(dlaTempParentTrans.position, dlaTarget);
        // The sphere around the parent reaches the target distance. A ray cast backward from a
        // point distance+10 ahead of the child meets the sphere where the child's forward line
        // crosses that distance.
        dlaSphere.radius = distance;

        RaycastHit hit;
        if (Physics.Raycast(dlaTempChildTrans.position + dlaTempChildTrans.rotation * new Vector3(0f, 0f, distance + 10), -dlaTempChildTrans.forward, out hit, 1000f, LayerHelper.Layer("DummyLookAt")))
        {
            dlaTempChildTrans.parent = dlaTransform;
            dlaTempChildTrans.position = dlaTempParentTrans.position;
            // The child is moved to the parent's pivot and aimed at the hit point, then the parent
            // is attached. When the child turns to the target, the parent gains the rotation that
            // puts the child's aim line on the target.
            dlaTempChildTrans.LookAt(hit.point);

            dlaTempParentTrans.parent = dlaTempChildTrans;
            dlaTempChildTrans.LookAt(dlaTarget);
        }
        else
        {
            dlaTempChildTrans.parent = dlaTransform;
            dlaTempChildTrans.position = dlaTempParentTrans.position;
            // If the ray misses, the child instead keeps aiming along its own forward direction
            // from the parent's pivot.
            dlaTempChildTrans.LookAt(dlaTempChildTrans.position + dlaTempChildTrans.rotation * new Vector3(0f, 0f, distance + 10));

            dlaTempParentTrans.parent = dlaTempChildTrans;
            dlaTempChildTrans.LookAt(dlaTarget);
        }

        dlaTempParentTrans.parent = dlaTransform;
        dlaTempChildTrans.parent = dlaTransform;

        if (currentTime > enterTime)
        {
            // The solved look-at rotation is written to the real parent bone only in the follow
            // state.
            dlaParentTrans.rotation = dlaTempParentTrans.rotation;

            // With a factor of 1 the follower snaps to the target pose plus its offsets. During
            // the transition, the 0.1 factor closes 10% of the remaining gap each frame.
            ftTransform.rotation = Quaternion.Lerp(theTransform.rotation, ftTargetTransform.rotation * Quaternion.Euler(ftRotationOffset), 1f);
            ftTransform.position = Vector3.Lerp(theTransform.position, ftTargetTransform.rotation * ftPositionOffset + ftTargetTransform.position, 1f);
        }
        else
        {
            ftTransform.rotation = Quaternion.Lerp(theTransform.rotation, ftTargetTransform.rotation * Quaternion.Euler(ftRotationOffset), 0.1f);
            ftTransform.position = Vector3.Lerp(theTransform.position, ftTargetTransform.rotation * ftPositionOffset + ftTargetTransform.position, 0.1f);
        }

        if (shakeTime > 0)
        {
            // Positional shake is a random unit direction scaled by shakePosition and the
            // remaining shakeTime.
            ftTransform.position += Random.onUnitSphere * shakePosition * shakeTime;
        }
    }

    public Vector3 CalcEuler(Vector3 target)
    {
        ikTempTargetTrans.position = target;

        Vector3 euler = Vector3.zero;
        ikTempChildTrans.position = ikChildTrans.position;
        ikTempChildTrans.rotation = ikChildTrans.rotation;
        ikTempParentTrans.position = ikParentTrans.position;
        ikTempParentTrans.rotation = ikParentTrans.rotation;

        // The child is parented under the parent so that rotating the parent carries the child.
        // That child's final rotation is what gets read out.
        ikTempChildTrans.parent = ikTempParentTrans;

        float distance = Vector3.Distance(ikTempParentTrans.position, target);
        ikSphere.radius = distance;

        RaycastHit hit;
        // This uses the same sphere-hit technique as the look-at step in Calc, with
        // dlaTempTargetTrans borrowed as the pivot that the parent hangs under. If the ray misses,
        // the result is simply the child's current rotation.
        if (Physics.Raycast(ikTempChildTrans.position + ikTempChildTrans.rotation * new Vector3(0f, 0f, distance + 10), -ikTempChildTrans.forward, out hit, 1000f, LayerHelper.Layer("IK")))
        {
            dlaTempTargetTrans.parent = ikTransform;
            dlaTempTargetTrans.rotation = ikTempParentTrans.rotation;
            dlaTempTargetTrans.position = ikTempParentTrans.position;
            dlaTempTargetTrans.LookAt(hit.point);
            ikTempParentTrans.parent = dlaTempTargetTrans;

            dlaTempTargetTrans.LookAt(target);
        }

        // Parenting under the reference makes localEulerAngles relative to the reference. That is
        // the same frame Calc uses for reference*Quaternion.Euler(tempEuler).
        ikTempChildTrans.parent = ikRefrenceTrans;

        euler = ikTempChildTrans.localEulerAngles;

        ikTempParentTrans.parent = ikTransform;
        ikTempChildTrans.parent = ikTransform;
        dlaTempTargetTrans.parent = ikTransform;

        // Unity reports angles as 0..360, so values above 180 are mapped to negatives (350 becomes
        // -10). This lets the signed range clamps work.
        euler.x = euler.x > 180 ? euler.x - 360 : euler.x;
        euler.y = euler.y > 180 ? euler.y - 360 : euler.y;
        euler.z = euler.z > 180 ? euler.z - 360 : euler.z;

        return euler;
    }

    public override void SetAnimInfo(AbsSoldierController.AnimInfo animInfo)
    {
        base.SetAnimInfo(animInfo);
        // The camera transform acts both as the follow target and as the IK child. The hand is the
        // look-at child.
        ftTargetTransform = animInfo.cameraTrans;
        ikChildTrans = animInfo.cameraTrans;
        dlaChildTrans = animInfo.handTrans;
        Refresh();
    }

    public override void SetReferenceTrans(Transform referenceTrans)
    {
        ikRefrenceTrans = referenceTrans;
        dlaReferenceTrans = referenceTrans;
    }
}
