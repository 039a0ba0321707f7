/*
 * Copies the pipe object's current world position into the shared values under POSITION. Without
 * an object, that entry is left unchanged.
 */
using UnityEngine;
using Jalrinor.Tasks;

/// <summary>
/// 记下上一任务的物体此刻的位置(POSITION), 给后面取管道位置的任务.
/// </summary>
public class SetPositionTask : AbsNormalTask
{
	public override void OnProccess()
	{
		GameObject go = TaskPipe.GetObject(values);
		if (go != null)
		{
			values[TaskKey.POSITION] = go.transform.position;
		}
	}
}
