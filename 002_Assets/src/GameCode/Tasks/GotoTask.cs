/*
 * Coroutine that moves a transform from its starting pose towards a target's position and rotation
 * over time seconds, then snaps onto the target.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Tasks;

/// <summary>
/// 物体(如摄像机)在time秒内移到目标的位置和朝向.
/// </summary>
public class GotoTask : AbsCoroutineTask
{
	Transform trans;
	Transform target;
	float time;

	public GotoTask(Transform trans, Transform target, float time)
	{
		this.trans = trans;
		this.target = target;
		this.time = time;
	}

	public override IEnumerator OnProccess()
	{
		// The start pose is captured once, so each frame interpolates from a fixed origin while
		// the target may still move.
		Vector3 position = trans.position;
		Quaternion rotation = trans.rotation;
		for (float t = 0; t < time; t += Time.deltaTime)
		{
			trans.position = Vector3.Lerp(position, target.position, t / time);
			trans.rotation = Quaternion.Lerp(rotation, target.rotation, t / time);
			yield return null;
		}
		// The loop stops before t reaches time, so the exact target pose is set here; with time
		// zero or less the snap happens at once.
		trans.position = target.position;
		trans.rotation = target.rotation;
	}
}
