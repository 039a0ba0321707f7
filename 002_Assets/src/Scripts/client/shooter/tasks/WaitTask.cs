/*
 * Finishes after time seconds, so a sequence can pause between steps.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Tasks;

public class WaitTask : AbsCoroutineTask
{
	float time;

	public WaitTask(float time)
	{
		this.time = time;
	}

	public override IEnumerator OnProccess()
	{
		yield return new WaitForSeconds(time);
	}
}
