/*
 * Flies the piped object from src to dst at 10 horizontal units per second under a gravity of 9.8,
 * facing dst each frame and landing exactly on dst.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Tasks;

/// <summary>
/// 上一任务的物体从src抛到dst(水平匀速, 竖直受重力).
/// </summary>
public class ParabolaTask : AbsCoroutineTask
{
	static float sSpeed = 10f;
	static float sGravity = 9.8f;

	Vector3 src;
	Vector3 dst;

	public ParabolaTask(Vector3 src, Vector3 dst)
	{
		this.src = src;
		this.dst = dst;
	}

	public override IEnumerator OnProccess()
	{
		GameObject go = TaskPipe.GetObject(values);
		float totalTime = Vector2.Distance(new Vector2(src.x, src.z), new Vector2(dst.x, dst.z)) / sSpeed;
		// Picks the vertical speed so the height returns to dst.y at totalTime. Points 20 apart on
		// level ground give 2 s and 9.8, peaking 4.9 up at 1 s. The same x and z means no flight.
		float velocityY = totalTime > 0 ? (dst.y - src.y + 0.5f * sGravity * totalTime * totalTime) / totalTime : 0;
		for (float t = 0; go != null && t < totalTime; t += SingletonScript<GameManager>.Instance.DeltaTimeGame)
		{
			Vector3 position = Vector3.Lerp(src, dst, t / totalTime);
			position.y = src.y + velocityY * t - 0.5f * sGravity * t * t;
			go.transform.position = position;
			go.transform.LookAt(dst);
			yield return null;
		}
		if (go != null)
		{
			go.transform.position = dst;
		}
	}
}
