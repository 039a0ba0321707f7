/*
 * Destroys the OBJECT left in the shared values, and does nothing when none is stored.
 */
using UnityEngine;
using Jalrinor.Tasks;

/// <summary>
/// 销毁上一任务的物体.
/// </summary>
public class DestroyTask : AbsNormalTask
{
	public override void OnProccess()
	{
		GameObject go = TaskPipe.GetObject(values);
		if (go != null)
		{
			Object.Destroy(go);
		}
	}
}
