/*
 * Looks up enabled MissionPoint components among the scene's active objects; each query scans the
 * scene again through the lazy MissionPoints enumeration.
 */
using System.Collections.Generic;
using Jalrinor.Cs;
using UnityEngine;

/// <summary>
/// 任务地形: 按名字或距离查找场景中启用的任务点.
/// </summary>
public class MissionTerrain : SingletonScript<MissionTerrain>
{
	public IEnumerable<MissionPoint> MissionPoints()
	{
		foreach (MissionPoint point in FindObjectsOfType<MissionPoint>())
		{
			if (point.enabled)
			{
				yield return point;
			}
		}
	}

	public MissionPoint FindMissionPoint(string pointName)
	{
		foreach (MissionPoint point in MissionPoints())
		{
			if (point.name == pointName)
			{
				return point;
			}
		}
		return null;
	}

	/// <summary>
	/// 离go最近的其他任务点.
	/// </summary>
	public MissionPoint FindNearest(GameObject go)
	{
		MissionPoint nearest = null;
		float min = float.MaxValue;
		foreach (MissionPoint point in MissionPoints())
		{
			float distance = Vector3.Distance(point.transform.position, go.transform.position);
			// Points on go itself are skipped; on equal distance the first one found is kept, and
			// with no other point the result is null.
			if (point.gameObject != go && distance < min)
			{
				min = distance;
				nearest = point;
			}
		}
		return nearest;
	}
}
