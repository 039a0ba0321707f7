/*
 * Wraps a physics raycast into hit objects. A collider tagged Head, Body or Legs gives a body-part
 * hit that points at its owning item; anything else gives a plain hit.
 */
using UnityEngine;

/// <summary>
/// 射击命中信息.
/// </summary>
public class AbsShooterHit
{
	public Vector3 point;
	public Vector3 normal;
	public float distance;
	public GameObject gameObject;
	/// <summary>
	/// 附加命中(穿过包装或护盾后的物体).
	/// </summary>
	public AbsShooterHit extraHit;
}

/// <summary>
/// 命中身体部位: hitTag为碰撞体的tag(Head/Body/Legs), gameObject为所属物体.
/// </summary>
public class ShooterSkinnedMeshHit : AbsShooterHit
{
	public string hitTag;
}

public static class ShooterHitHelper
{
	public static bool Raycast(Ray ray, out AbsShooterHit hit)
	{
		// Unlimited range against Unity's default raycast layers.
		return Raycast(ray, out hit, Mathf.Infinity, Physics.DefaultRaycastLayers);
	}

	public static bool Raycast(Ray ray, out AbsShooterHit hit, int layerMask)
	{
		return Raycast(ray, out hit, Mathf.Infinity, layerMask);
	}

	public static bool Raycast(Ray ray, out AbsShooterHit hit, float distance, int layerMask)
	{
		RaycastHit raycastHit;
		if (!Physics.Raycast(ray, out raycastHit, distance, layerMask))
		{
			// On a miss, hit is null, so callers must check the return value first.
			hit = null;
			return false;
		}
		GameObject go = raycastHit.collider.gameObject;
		switch (go.tag)
		{
			case AbsCombatantController.HIT_TAG_HEAD:
			case AbsCombatantController.HIT_TAG_BODY:
			case AbsCombatantController.HIT_TAG_LEGS:
				// GetComponentInParent also checks the collider's own object; with no AbsItem
				// above it, the collider's object is kept.
				AbsItem item = go.GetComponentInParent<AbsItem>();
				hit = new ShooterSkinnedMeshHit { hitTag = go.tag, gameObject = item != null ? item.gameObject : go };
				break;
			default:
				hit = new AbsShooterHit { gameObject = go };
				break;
		}
		hit.point = raycastHit.point;
		hit.normal = raycastHit.normal;
		hit.distance = raycastHit.distance;
		return true;
	}
}
