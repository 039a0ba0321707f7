/*
 * Places this transform on an orbit around leverTransform, at distance along the lever's rotation
 * turned by euler, and aims it at targetTransform. An optional small wobble from two animation
 * curves can be added to the aim. Calc works on a scratch sibling transform, easing position by
 * fraction t per frame, and LateUpdate copies the result onto this transform. CalcEuler gives the
 * euler that points the lever's direction at a world point, in the same frame Calc uses.
 */
using UnityEngine;

public class LeverLookAt : MonoBehaviour
{
    public Transform selfTransform;

    public Transform leverTransform;

    public Transform targetTransform;

    public Transform tempLeverTransform;

    private Transform tempTransform;

    public Vector3 euler;

    public Vector2 eulerXRange;

    public Vector2 eulerYRange;

    public Vector2 eulerZRange;

    public float distance = 2f;

    public float t = 0.1f;

    public float accurate = 0.1f;

    public bool withAccurate;

    public AnimationCurve accurateCurveX;

    public AnimationCurve accurateCurveY;

    public float accurateTimeScale = 1f;

    private Vector3 tempPosition;


    #region 外部使用

    private void Awake()
    {
        Init();
    }

    public void Init()
    {
        selfTransform = transform;

        if (tempLeverTransform== null) tempLeverTransform = new GameObject("tempLever").transform;
        tempLeverTransform.parent = leverTransform;
        tempLeverTransform.localPosition = Vector3.zero;


        if (tempTransform== null) tempTransform = new GameObject("tempTransform").transform;
        // Sharing this transform's parent lets the scratch's world pose be copied over directly.
        tempTransform.parent = selfTransform.parent;
    }

    #endregion

    #region 显示逻辑

    public void LateUpdate()
    {
        Calc();

        selfTransform.position = tempTransform.position;
        selfTransform.rotation = tempTransform.rotation;

        Debug.DrawLine(selfTransform.position, leverTransform.position);
    }

    public Transform Calc()
    {
        euler.x = Mathf.Min(Mathf.Max(eulerXRange.x, euler.x), eulerXRange.y);
        euler.y = Mathf.Min(Mathf.Max(eulerYRange.x, euler.y), eulerYRange.y);
        euler.z = Mathf.Min(Mathf.Max(eulerZRange.x, euler.z), eulerZRange.y);

        var d = leverTransform.rotation * Quaternion.Euler(euler) * new Vector3(0f, 0f, -distance);
        if (distance >= 0f)
        {
            tempTransform.position = Vector3.Lerp(selfTransform.position, leverTransform.position + d, t);
            // The wobble comes from the curves sampled at Time.time * accurateTimeScale, scaled by
            // accurate and turned by this transform's rotation from the last frame. It is zero
            // unless withAccurate is set.
            tempTransform.LookAt(targetTransform.position + (selfTransform.rotation * (withAccurate ? new Vector3(accurateCurveX.Evaluate(Time.time * accurateTimeScale), accurateCurveY.Evaluate(Time.time * accurateTimeScale), 0f) * accurate : Vector3.zero)));
        }
        else if (distance < 0f)
        {
            // With a negative distance, d points in front of the lever. The aim is taken from the
            // mirror point behind the lever, then the position is restored and eased toward lever
            // + d.
            tempPosition = selfTransform.position;
            tempTransform.position = leverTransform.position + (leverTransform.rotation * Quaternion.Euler(euler) * new Vector3(0f, 0f, distance));
            tempTransform.LookAt(targetTransform.position + (tempTransform.rotation * (withAccurate ? new Vector3(accurateCurveX.Evaluate(Time.time * accurateTimeScale), accurateCurveY.Evaluate(Time.time * accurateTimeScale), 0f) * accurate : Vector3.zero)));
            tempTransform.position = tempPosition;
            tempTransform.position = Vector3.Lerp(tempTransform.position, leverTransform.position + d, t);
        }

        return tempTransform;
    }

    public Vector3 CalcEuler(Vector3 target)
    {
        tempLeverTransform.LookAt(target);
        // tempLeverTransform sits at the lever as its child, so these angles are relative to the
        // lever, as Calc applies them. They are wrapped to signed values here but clamped only in
        // Calc.
        var euler = tempLeverTransform.localEulerAngles;
        euler.x = euler.x > 180 ? euler.x - 360f : euler.x;
        euler.y = euler.y > 180 ? euler.y - 360f : euler.y;
        euler.z = euler.z > 180 ? euler.z - 360f : euler.z;
        return euler;
    }
    #endregion
}
