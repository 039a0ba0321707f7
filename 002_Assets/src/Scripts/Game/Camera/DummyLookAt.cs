/*
 * Turns parentTrans each frame toward the world point target, using the aim line of childTrans.
 * Both poses are copied onto scratch transforms, and a sphere collider on the parent's copy is
 * grown to the parent–target distance. A raycast along the child's forward axis finds where that
 * line meets the sphere. The rotation that carries this hit point onto target is then written to
 * parentTrans. Init must run before LateUpdate so the scratch objects exist.
 */
using UnityEngine;
using Jalrinor.Components;

public class DummyLookAt : MonoBehaviour
{
    public Vector3 target;

    public Transform selfTransform;

    public Transform referenceTrans;

    public Transform childTrans;

    public Transform parentTrans;

    public Transform tempChildTrans;

    public Transform tempParentTrans;

    public Transform tempTarget;

    public SphereCollider sphereCollider;


    #region 外部使用

    private void Awake()
    {
        Init();
    }

    public void Init()
    {
        selfTransform = transform;

        if (tempChildTrans == null) tempChildTrans = new GameObject("tempChildGo").transform;
        if (tempParentTrans == null)
        {
            tempParentTrans = new GameObject("tempParentGo").transform;
            tempParentTrans.gameObject.layer = LayerMask.NameToLayer("DummyLookAt");
            // The parent copy goes on the DummyLookAt layer, which the raycast below selects by
            // name. The radius starts at 0 and is reset every frame.
            sphereCollider = tempParentTrans.gameObject.Get<SphereCollider>();
            sphereCollider.radius = 0f;
        }

        if (tempTarget == null) tempTarget = new GameObject("tempTargetGo").transform;

        tempChildTrans.parent = selfTransform;
        tempParentTrans.parent = selfTransform;
        tempTarget.parent = selfTransform;
    }

    #endregion


    #region 显示逻辑

    public void LateUpdate()
    {
        tempChildTrans.position = childTrans.position;
        tempChildTrans.rotation = childTrans.rotation;

        tempParentTrans.position = parentTrans.position;
        tempParentTrans.rotation = parentTrans.rotation;

        var distance = Vector3.Distance(tempParentTrans.position, target);

        sphereCollider.radius = distance;

        RaycastHit hit;
        // The ray starts distance + 10 units ahead of the child along its forward axis, points
        // back toward it and reaches at most 1000 units.
        if (Physics.Raycast(tempChildTrans.position + (tempChildTrans.rotation * new Vector3(0f, 0f, distance + 10f))
        , -tempChildTrans.forward, out hit, 1000f, LayerHelper.Layer("DummyLookAt")))
        {
            tempTarget.position = hit.point;
            tempTarget.LookAt(parentTrans.position);

            // Setting parent keeps the world pose, so moving and re-aiming tempTarget carries the
            // parent copy with it. Both the hit and target lie distance from the parent, so this
            // swings the copy by the angle between them.
            tempParentTrans.parent = tempTarget;
            tempTarget.position = target;
            tempTarget.LookAt(parentTrans.position);
        }

        // Only the rotation is copied back. With no hit, the copy still holds parentTrans's own
        // rotation, so nothing changes.
        parentTrans.rotation = tempParentTrans.rotation;

        tempChildTrans.parent = selfTransform;
        tempParentTrans.parent = selfTransform;
    }

    #endregion
}
