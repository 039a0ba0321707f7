/*
 * Eases this transform each LateUpdate toward a pose held at a fixed offset in targetTransform's
 * local frame. Each frame closes fraction t of the remaining gap, for example 10% at t = 0.1, so
 * the speed depends on frame rate.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour
{
    public Transform selfTransform;

    public Transform targetTransform;

    public Vector3 positionOffset;

    public Vector3 rotationOffset;

    public float t = 0.1f;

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
        selfTransform.rotation = Quaternion.Lerp(selfTransform.rotation, targetTransform.rotation * Quaternion.Euler(rotationOffset), t);

        selfTransform.position = Vector3.Lerp(selfTransform.position, targetTransform.rotation * positionOffset + targetTransform.position, t);
    }
}
