/*
 * Eases this transform's position toward a point at positionOffset in targetTransform's local
 * frame. Only axes whose positionOffsetScale component is at least 0.99 move; the others keep
 * their current value.
 */
using UnityEngine;

public class FollowTargetScale : MonoBehaviour
{
    public Transform selfTransform;

    public Transform targetTransform;

    public Vector3 positionOffset;

    public Vector3 positionOffsetScale = Vector3.one;

    public float t = 1f;

    private void Awake()
    {
        Init();
    }

    private void Init()
    {
        selfTransform = transform;
    }

    private void LateUpdate()
    {
        var target = targetTransform.rotation * positionOffset + targetTransform.position;

        var p = selfTransform.position;

        // With the default t of 1, each enabled axis snaps straight to the target. A scale of (1,
        // 0, 1) follows x and z while y stays put.
        if (positionOffsetScale.x >= 0.99f) p.x = Mathf.Lerp(selfTransform.position.x, target.x, t);
        if (positionOffsetScale.y >= 0.99f) p.y = Mathf.Lerp(selfTransform.position.y, target.y, t);
        if (positionOffsetScale.z >= 0.99f) p.z = Mathf.Lerp(selfTransform.position.z, target.z, t);

        selfTransform.position = p;
    }
}
