/*
 * Collects the distinct items whose colliders overlap the sphere and stores them as a list under
 * HITS_IN_SPHERE for the tasks that follow.
 */
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Tasks;

/// <summary>
/// 收集球内的物体(HITS_IN_SPHERE), 包装的骨骼算作其物体, boneNames中的骨骼不算.
/// </summary>
public class HitsInSphereTask : AbsNormalTask
{
	Vector3 center;
	float radius;
	bool pipe;
	string boneNames;

	public HitsInSphereTask(Vector3 center, float radius, bool pipe, string boneNames)
	{
		this.center = center;
		this.radius = radius;
		this.pipe = pipe;
		this.boneNames = boneNames;
	}

	public override void OnProccess()
	{
		List<AbsItem> hits = new List<AbsItem>();
		foreach (Collider collider in Physics.OverlapSphere(pipe ? TaskPipe.GetPosition(values, center) : center, radius))
		{
			// boneNames is one string, so a collider is skipped whenever its name occurs anywhere
			// inside it.
			if (boneNames.Contains(collider.name))
			{
				continue;
			}
			AbsItem item = collider.GetComponent<AbsItem>();
			if (item is WrapperCombatantController)
			{
				item = ((WrapperCombatantController)item).item;
			}
			// A wrapper counts as its inner item, and a null inner item is dropped; several
			// colliders of one item add it only once.
			if (item != null && !hits.Contains(item))
			{
				hits.Add(item);
			}
		}
		values[TaskKey.HITS_IN_SPHERE] = hits;
	}
}
