/*
 * Runs the children one after another in array order, starting each only after the previous one
 * reports finished.
 */
using System.Collections;
using Jalrinor.Tasks;

/// <summary>
/// 依次执行子任务.
/// </summary>
public class SequenceTask : AbsGroupTask
{
	public SequenceTask(params ITask[] tasks) : base(tasks)
	{
	}

	public override IEnumerator OnProccess()
	{
		for (int i = 0; i < tasks.Length; i++)
		{
			yield return Run(tasks[i]);
		}
	}
}
