/*
 * Moves the piped object along a straight line at speed units per second of game time, one step
 * per frame, then snaps it onto to.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Tasks;

/// <summary>
/// 上一任务的物体以speed从from直线移到to, lookAt时朝向to.
/// </summary>
public class MovingTask : AbsCoroutineTask
{
	Vector3 from;
	Vector3 to;
	float speed;
	bool lookAt;

	public MovingTask(Vector3 from, Vector3 to, float speed, bool lookAt)
	{
		this.from = from;
		this.to = to;
		this.speed = speed;
		this.lookAt = lookAt;
	}

	public override IEnumerator OnProccess()
	{
		GameObject go = TaskPipe.GetObject(values);
		float distance = Vector3.Distance(from, to);
		// For example, moving from 0 to 10 at speed 5 takes about 2 seconds of game time. The
		// first frame shows from, a zero distance skips straight to the snap, and a destroyed
		// object ends the loop.
		for (float moved = 0; go != null && moved < distance; moved += speed * SingletonScript<GameManager>.Instance.DeltaTimeGame)
		{
			go.transform.position = Vector3.Lerp(from, to, moved / distance);
			if (lookAt)
			{
				go.transform.LookAt(to);
			}
			yield return null;
		}
		if (go != null)
		{
			go.transform.position = to;
		}
	}
}
