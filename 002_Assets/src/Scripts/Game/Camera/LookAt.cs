/*
 * Turns this transform toward target each LateUpdate, after scaling each axis of the offset to
 * target by targetScale, then adds rotateOffset to the local angles.
 */
using UnityEngine;

public class LookAt : MonoBehaviour
{
    public Vector3 target;

    public Transform selfTransform;

    public Vector3 targetScale = new Vector3(1f, 0f, 1f);

    public Vector3 rotateOffset = Vector3.zero;

    private void Awake()
    {
        selfTransform = transform;
    }

    public void LateUpdate()
    {
        var target = this.target;
        // With the default scale (1, 0, 1), the target is moved to this transform's height, so
        // only yaw changes.
        target.x = selfTransform.position.x + (target.x - selfTransform.position.x) * targetScale.x;
        target.y = selfTransform.position.y + (target.y - selfTransform.position.y) * targetScale.y;
        target.z = selfTransform.position.z + (target.z - selfTransform.position.z) * targetScale.z;

        selfTransform.LookAt(target);
        selfTransform.localEulerAngles += rotateOffset;
    }
}
