/*
 * Keeps this object loosely tied to a target. Each LateUpdate clamps, per axis, both its
 * world-space offset and its rotation relative to the target, eases position toward the clamped
 * offset, and sets rotation to the clamped value at once.
 */
using UnityEngine;

public class OffsetDirector : MonoBehaviour
{
	public Transform selfTransform;

	public Transform targetTransform;

	public Vector2 positionXRange = new Vector2(float.NegativeInfinity, float.PositiveInfinity);

	public Vector2 positionYRange = new Vector2(float.NegativeInfinity, float.PositiveInfinity);

	public Vector2 positionZRange = new Vector2(float.NegativeInfinity, float.PositiveInfinity);

	public Vector2 rotationXRange = new Vector2(-360f, 360f);

	public Vector2 rotationYRange = new Vector2(-360f, 360f);

	public Vector2 rotationZRange = new Vector2(-360f, 360f);

	public float tPosition = 0.1f;

	public float tRotation = 0.1f;

	private void Awake()
	{
		selfTransform = transform;
	}

	private void LateUpdate()
	{
		Vector3 offset = selfTransform.position - targetTransform.position;
		offset.x = Mathf.Min(Mathf.Max(offset.x, positionXRange.x), positionXRange.y);
		offset.y = Mathf.Min(Mathf.Max(offset.y, positionYRange.x), positionYRange.y);
		offset.z = Mathf.Min(Mathf.Max(offset.z, positionZRange.x), positionZRange.y);
		// tPosition is the share of the remaining gap closed each frame: 0.1 moves 10% of the way
		// per frame.
		selfTransform.position = Vector3.Lerp(selfTransform.position, targetTransform.position + offset, tPosition);
		// eulerAngles gives values from 0 to 360, so limits are compared in that form: a tilt of
		// -10 reads as 350, and the default ±360 range never clamps.
		Vector3 eulerAngles = (Quaternion.Inverse(targetTransform.rotation) * selfTransform.rotation).eulerAngles;
		eulerAngles.x = Mathf.Min(Mathf.Max(eulerAngles.x, rotationXRange.x), rotationXRange.y);
		eulerAngles.y = Mathf.Min(Mathf.Max(eulerAngles.y, rotationYRange.x), rotationYRange.y);
		eulerAngles.z = Mathf.Min(Mathf.Max(eulerAngles.z, rotationZRange.x), rotationZRange.y);
		selfTransform.rotation = targetTransform.rotation * Quaternion.Euler(eulerAngles);
	}
}
