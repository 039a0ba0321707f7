/*
 * Begin gives the shared values to children that are AbsTask and listens only for their finish.
 * Run turns that callback into a coroutine that yields frames until the callback fires.
 */
using System.Collections;
using Jalrinor.Tasks;

/// <summary>
/// 组合任务: 子任务共享本任务的values.
/// </summary>
public abstract class AbsGroupTask : AbsCoroutineTask
{
	protected ITask[] tasks;

	public AbsGroupTask(params ITask[] tasks)
	{
		this.tasks = tasks;
	}

	protected void Begin(ITask task, System.Action onFinish)
	{
		AbsTask absTask = task as AbsTask;
		if (absTask != null)
		{
			absTask.values = values;
		}
		task.Proccess(_ => { }, _ => onFinish());
	}

	protected IEnumerator Run(ITask task)
	{
		bool done = false;
		Begin(task, () => done = true);
		while (!done)
		{
			yield return null;
		}
	}
}
