/*
 * Creates an object from the resource path and stores it under OBJECT; a result that is not a
 * GameObject is stored as null.
 */
using UnityEngine;
using Jalrinor.Res;
using Jalrinor.Tasks;

/// <summary>
/// 创建预制物体, 交给后面的任务(OBJECT).
/// </summary>
public class InstantiateTask : AbsNormalTask
{
	string path;

	public InstantiateTask(string path)
	{
		this.path = path;
	}

	public override void OnProccess()
	{
		values[TaskKey.OBJECT] = ResManager.Instantiate(path) as GameObject;
	}
}
