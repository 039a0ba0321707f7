/*
 * After delay, runs its one child times times in turn, with interval between runs but not before
 * the first; times of 0 only waits out the delay.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Tasks;

/// <summary>
/// 等待delay秒后执行任务times次, 每次间隔interval秒.
/// </summary>
public class RepeatTask : AbsGroupTask
{
	float delay;
	int times;
	float interval;

	public RepeatTask(ITask task, float delay, int times, float interval) : base(task)
	{
		this.delay = delay;
		this.times = times;
		this.interval = interval;
	}

	public override IEnumerator OnProccess()
	{
		yield return new WaitForSeconds(delay);
		for (int i = 0; i < times; i++)
		{
			if (i > 0)
			{
				yield return new WaitForSeconds(interval);
			}
			yield return Run(tasks[0]);
		}
	}
}
