/*
 * Turns parentTrans so that a childTrans turning rigidly with it would face refrenceTrans.rotation
 * * Euler(euler), with euler clamped to per-axis ranges. Both poses are copied onto scratch
 * transforms, and the parent copy is nested under the child copy. Rotating the child copy then
 * swings the parent copy around the child's position, and only the resulting rotation is written
 * back. CalcEuler uses the same arrangement to find the euler that points the child at a world
 * point.
 */
using UnityEngine;

public class IkRotation : MonoBehaviour
{
    public Transform selfTransform;

    public Transform refrenceTrans;

    public Transform childTrans;

    public Transform parentTrans;

    public Transform tempChildTrans;

    public Transform tempParentTrans;

    public Vector3 euler;

    public Vector2 eulerXRange;

    public Vector2 eulerYRange;

    public Vector2 eulerZRange;

    public float t = 0.1f;

    public void Awake()
    {
        Init();
    }

    public void Init()
    {
        selfTransform = transform;

        if(tempChildTrans== null)
        {
            tempChildTrans = new GameObject("tempChildGo").transform;
            tempChildTrans.parent = selfTransform;
        }


        if (tempParentTrans ==null)
        {
            tempParentTrans = new GameObject("tempParentGo").transform;
            tempParentTrans.parent = selfTransform;
        }
    }
    
    #region 显示逻辑

    public void LateUpdate()
    {
        euler.x = Mathf.Min(Mathf.Max(eulerXRange.x, euler.x), eulerXRange.y);
        euler.y = Mathf.Min(Mathf.Max(eulerYRange.x, euler.y), eulerYRange.y);
        euler.z = Mathf.Min(Mathf.Max(eulerZRange.x, euler.z), eulerZRange.y);

        tempChildTrans.position = childTrans.position;
        tempChildTrans.rotation = childTrans.rotation;

        tempParentTrans.position = parentTrans.position;
        tempParentTrans.rotation = parentTrans.rotation;

        // Setting parent keeps world poses, so this fixes the parent copy's pose relative to the
        // child copy before the child copy is turned.
        tempParentTrans.parent = tempChildTrans;
        tempChildTrans.rotation = refrenceTrans.rotation * Quaternion.Euler(euler);
        parentTrans.rotation = tempParentTrans.rotation;

        // Both scratch transforms go back under this object, so the next frame starts with no
        // nesting.
        tempChildTrans.parent = selfTransform;
        tempParentTrans.parent = selfTransform;
    }


    #endregion

    public Vector3 CalcEuler(Vector3 target)
    {
        var euler = Vector3.zero;
        tempChildTrans.position = childTrans.position;
        tempChildTrans.rotation = childTrans.rotation;

        tempParentTrans.position = parentTrans.position;
        tempParentTrans.rotation = parentTrans.rotation;
        tempParentTrans.parent = tempChildTrans;
        tempChildTrans.LookAt(target);

        // The angles are read under refrenceTrans so they are in the frame LateUpdate applies them
        // in. They are not clamped here; LateUpdate clamps them on its next run.
        tempChildTrans.parent = refrenceTrans;
        euler = tempChildTrans.localEulerAngles;
        tempChildTrans.parent = selfTransform;
        tempParentTrans.parent = selfTransform;

        euler.x = euler.x > 180 ? euler.x - 360f : euler.x;
        euler.y = euler.y > 180 ? euler.y - 360f : euler.y;
        euler.z = euler.z > 180 ? euler.z - 360f : euler.z;

        return euler;
    }
}
