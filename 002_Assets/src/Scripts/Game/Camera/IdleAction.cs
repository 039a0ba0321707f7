/*
 * Camera action that orbits theTransform around leverTransform at a given distance, with the orbit
 * angles in euler measured in refrenceTrans's frame and clamped to per-axis ranges. Entering with
 * a Vector3 aims the orbit at that point and restarts a blend lasting enterTime. After the blend,
 * Rotate changes euler and the camera eases toward the orbit pose at a rate set by time. Each
 * LateUpdate, Calc builds the pose on a scratch transform with shake added, and the result is
 * copied to theTransform.
 */
using System;
using UnityEngine;
using Jalrinor.Cs;

public class IdleAction : AbsCameraAction
{
    public Transform refrenceTrans;

    public Transform theTransform;

    public Transform leverTransform;

    public Transform targetTransform;

    public Transform tempLeverTransform;

    protected Transform tempTransform;

    public Vector3 euler;

    public Vector2 eulerXRange;

    public Vector2 eulerYRange;

    public Vector2 eulerZRange;

    public float distance = 2f;

    public float time;

    public float currentTime;

    private bool inited;


    public Vector3 tempEuler;

    public Vector3 tempTarget;

    protected Vector3 tempPosition;


    public override void Rotate(Vector3 offset, float t)
    {
        // Lerp clamps its fraction to 0..1, so this adds that fraction of offset * rotateScale.
        // For example, offset (0, 10, 0) with rotateScale 1 and t * rotateT 0.5 adds 5 to euler.y.
        // In each range, x is the minimum and y the maximum.
        euler = Vector3.Lerp(euler, euler + offset * rotateScale, t * rotateT);

        euler.x = Mathf.Min(Mathf.Max(eulerXRange.x, euler.x), eulerXRange.y);
        euler.y = Mathf.Min(Mathf.Max(eulerYRange.x, euler.y), eulerYRange.y);
        euler.z = Mathf.Min(Mathf.Max(eulerZRange.x, euler.z), eulerZRange.y);
    }

    public override void Recoil(float value)
    {
    }

    public override void Refresh()
    {
    }

    public override void Enter(ICameraAction lastAction, params object[] messages)
    {
        ShooterMessageHelper.OnType(messages).Case<Vector3>(position =>
        {
            tempTarget = position;
            // Resetting currentTime to 0 starts the enter blend in Calc, during which euler is
            // re-aimed at tempTarget every frame, so Rotate input has no lasting effect until the
            // blend ends.
            euler = CalcEuler(tempTarget);

            currentTime = 0f;
        });

        entered = true;
        enabled = true;
    }

    #region 外部使用

    private void Awake()
    {
        Init();
    }

    public override void Init()
    {
        if (inited) return;
        inited = true;

        if (theTransform == null) theTransform = transform;
        if (tempLeverTransform == null) tempLeverTransform = new GameObject("tempLever").transform;
        tempLeverTransform.parent = leverTransform;
        tempLeverTransform.localPosition = Vector3.zero;

        if (tempTransform == null) tempTransform = new GameObject("tempTransform").transform;
        tempTransform.parent = theTransform.parent;

        cameraFovTime = enterTime;
        // Starting the clock past enterTime makes the first Calc use the post-blend rate rather
        // than a blend.
        currentTime = enterTime + 1f;
    }

    #endregion

    #region 显示逻辑

    public void LateUpdate()
    {
        if (Time.timeScale > 0f)
        {
            Calc(time);
            theTransform.position = tempTransform.position;
            theTransform.rotation = tempTransform.rotation;
        }
        Dev.DrawLine(theTransform.position, leverTransform.position);
        Dev.DrawLine(theTransform.position, tempTarget, Color.blue);
    }

    public virtual Transform Calc(float time)
    {
        // During the blend, the step is this frame's share of the remaining blend time, so
        // position and field of view arrive just as currentTime reaches enterTime. Example:
        // enterTime 1, currentTime 0.5 and DeltaTime 0.1 give 0.2. An enterTime of 0 or less gives
        // 1, which snaps.
        var currentLerp = (enterTime > 0f && enterTime - currentTime > 0f) ? GameManager.Instance.DeltaTime / (enterTime - currentTime) : 1f;
        currentTime += GameManager.Instance.DeltaTime;
        if (currentTime > enterTime)
        {
            // After the blend, the step is DeltaTime / time, and a time of 0 or less snaps. This
            // parameter hides the field of the same name, which LateUpdate passes in.
            currentLerp = time > 0f ? GameManager.Instance.DeltaTime / time : 1f;
        }
        else
        {
            euler = CalcEuler(tempTarget);
        }

        LerpFov(targetCamera.fieldOfView, cameraFov, currentLerp);

        // Jitter on x and y scales with the remaining shakeTime, so it fades out as shakeTime runs
        // down; z never jitters.
        tempEuler.x = Mathf.Min(Mathf.Max(eulerXRange.x, euler.x), eulerXRange.y) + (shakeTime <= 0f ? 0f : UnityEngine.Random.Range(0.5f, 1f) * shake * shakeTime);
        tempEuler.y = Mathf.Min(Mathf.Max(eulerYRange.x, euler.y), eulerYRange.y) + (shakeTime <= 0f ? 0f : UnityEngine.Random.Range(0.5f, 1f) * shake * shakeTime);
        tempEuler.z = Mathf.Min(Mathf.Max(eulerZRange.x, euler.z), eulerZRange.y);

        shakeTime -= GameManager.Instance.DeltaTime;

        // d is the orbit offset behind the lever at distance. v1 lies in the same direction 10
        // units out, and v2 is this frame's eased position.
        var d = refrenceTrans.rotation * Quaternion.Euler(tempEuler) * new Vector3(0f, 0f, -distance);
        var v1 = leverTransform.position + refrenceTrans.rotation * Quaternion.Euler(tempEuler) * new Vector3(0f, 0f, -10f);
        var v2 = Vector3.Lerp(theTransform.position, leverTransform.position + d, currentLerp);
        var angle = Vector3.Angle(targetTransform.position - v1, targetTransform.position - v2);
        // When v1, v2 and targetTransform are nearly in line, the rotation comes from looking at
        // targetTransform from v1, and only then does the position move to v2. The LookAt is
        // skipped within 0.1 units.
        if (angle < 1f || angle > 179f)
        {
            tempPosition = theTransform.position;
            tempTransform.position = v1;
            if (Vector3.Distance(tempTransform.position, targetTransform.position) > 0.1f)
            {
                tempTransform.LookAt(targetTransform.position);
            }
            tempTransform.position = v2;
        }
        else
        {
            tempTransform.position = v2;
            tempTransform.LookAt(tempTarget);
        }

        // The shake offset is added after aiming, so it moves the camera without turning it.
        if (shakeTime > 0f)
        {
            // 晃动
            tempTransform.position += UnityEngine.Random.onUnitSphere * shakePosition * shakeTime;
        }

        return tempTransform;
    }

    public Vector3 CalcEuler(Vector3 target)
    {
        tempLeverTransform.position = leverTransform.position;
        // Setting parent keeps the world pose, so the local angles read below give the look
        // direction relative to refrenceTrans, the same frame in which Calc applies euler.
        tempLeverTransform.parent = refrenceTrans;
        tempLeverTransform.LookAt(target);
        var euler = tempLeverTransform.localEulerAngles;
        // Local angles come back in 0..360. Values over 180 are shifted down so they compare
        // correctly against signed ranges; for example, 350 becomes -10.
        euler.x = euler.x > 180 ? euler.x - 360f : euler.x;
        euler.y = euler.y > 180 ? euler.y - 360f : euler.y;
        euler.z = euler.z > 180 ? euler.z - 360f : euler.z;

        euler.x = Mathf.Min(Mathf.Max(eulerXRange.x, euler.x), eulerXRange.y);
        euler.y = Mathf.Min(Mathf.Max(eulerYRange.x, euler.y), eulerYRange.y);
        euler.z = Mathf.Min(Mathf.Max(eulerZRange.x, euler.z), eulerZRange.y);

        tempLeverTransform.parent = leverTransform;
        return euler;
    }

    public override void SetReferenceTrans(Transform referenceTrans)
    {
        this.refrenceTrans = referenceTrans;
    }

    #endregion
}
