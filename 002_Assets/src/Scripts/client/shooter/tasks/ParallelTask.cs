/*
 * Starts all children at once and yields frames until the finish callbacks have lowered the shared
 * count to zero; with no children it ends at once.
 */
using System.Collections;
using Jalrinor.Tasks;

/// <summary>
/// 同时执行子任务, 全部完成时结束.
/// </summary>
public class ParallelTask : AbsGroupTask
{
	public ParallelTask(params ITask[] tasks) : base(tasks)
	{
	}

	public override IEnumerator OnProccess()
	{
		int running = tasks.Length;
		for (int i = 0; i < tasks.Length; i++)
		{
			Begin(tasks[i], () => running--);
		}
		while (running > 0)
		{
			yield return null;
		}
	}
}
