/*
 * Clones the given object at its own pose and stores the copy under OBJECT, replacing any earlier
 * entry.
 */
using UnityEngine;
using Jalrinor.Tasks;

/// <summary>
/// 在原处复制物体, 交给后面的任务(OBJECT).
/// </summary>
public class DuplicateTask : AbsNormalTask
{
	GameObject go;

	public DuplicateTask(GameObject go)
	{
		this.go = go;
	}

	public override void OnProccess()
	{
		values[TaskKey.OBJECT] = Object.Instantiate(go, go.transform.position, go.transform.rotation) as GameObject;
	}
}
