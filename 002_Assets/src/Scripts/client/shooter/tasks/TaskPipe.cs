/*
 * Reads the shared task values by key, and gives null, a fallback or an empty list when a key is
 * absent.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 同一次提交的任务之间传递的物体和位置(values).
/// </summary>
public static class TaskPipe
{
	public static GameObject GetObject(Dictionary<string, object> values)
	{
		object go;
		values.TryGetValue(TaskKey.OBJECT, out go);
		return go as GameObject;
	}

	/// <summary>
	/// 上一任务的位置(POSITION), 没有则取物体的位置, 都没有则用给定的位置.
	/// </summary>
	public static Vector3 GetPosition(Dictionary<string, object> values, Vector3 position)
	{
		object value;
		if (values.TryGetValue(TaskKey.POSITION, out value))
		{
			// A POSITION entry must hold a Vector3; any other type makes the unboxing fail.
			return (Vector3)value;
		}
		GameObject go = GetObject(values);
		return go != null ? go.transform.position : position;
	}

	public static List<AbsItem> GetHits(Dictionary<string, object> values)
	{
		object hits;
		values.TryGetValue(TaskKey.HITS_IN_SPHERE, out hits);
		// The empty list is new on each call, so adding to it changes nothing that is stored.
		return hits as List<AbsItem> ?? new List<AbsItem>();
	}
}
