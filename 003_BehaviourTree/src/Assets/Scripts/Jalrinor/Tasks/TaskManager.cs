/*
 * Runs each submitted batch of tasks in order, starting a task only when the previous one calls
 * its finish callback, while separate Submit calls go on independently. Every AbsTask in a batch
 * gets the same fresh dictionary as values, so earlier tasks can leave data for later ones. Normal
 * tasks finish inside Proccess; coroutine tasks run OnProccess on a coroutine started through
 * SingletonScript<Handler>.Instance and finish when it completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Cs;

namespace Jalrinor.Tasks
{
	public interface ITask
	{
		void Proccess(Action<ITask> onStart, Action<ITask> onFinish);
	}

	/// <summary>
	/// 任务: 同一次提交的任务共享values(键见TaskKey), 依次执行.
	/// </summary>
	public abstract class AbsTask : ITask
	{
		public Dictionary<string, object> values = new Dictionary<string, object>();

		public abstract void Proccess(Action<ITask> onStart, Action<ITask> onFinish);
	}

	public abstract class AbsNormalTask : AbsTask
	{
		public override void Proccess(Action<ITask> onStart, Action<ITask> onFinish)
		{
			onStart(this);
			OnProccess();
			onFinish(this);
		}

		public abstract void OnProccess();
	}

	public abstract class AbsCoroutineTask : AbsTask
	{
		public override void Proccess(Action<ITask> onStart, Action<ITask> onFinish)
		{
			onStart(this);
			SingletonScript<Handler>.Instance.StartCoroutine(Run(onFinish));
		}

		private IEnumerator Run(Action<ITask> onFinish)
		{
			yield return OnProccess();
			onFinish(this);
		}

		public abstract IEnumerator OnProccess();
	}

	/// <summary>
	/// 任务管理: 每次提交的任务按顺序执行, 各次提交互不阻塞.
	/// </summary>
	public class TaskManager : Singleton<TaskManager>
	{
		public void Submit(params ITask[] tasks)
		{
			Next(tasks, 0, new Dictionary<string, object>());
		}

		private void Next(ITask[] tasks, int index, Dictionary<string, object> values)
		{
			if (index >= tasks.Length)
			{
				return;
			}
			AbsTask task = tasks[index] as AbsTask;
			if (task != null)
			{
				task.values = values;
			}
			// Next runs from inside the finish callback, so normal tasks chain one call deeper per
			// task, and a task that never calls onFinish stalls the rest of its batch.
			tasks[index].Proccess(_ => { }, _ => Next(tasks, index + 1, values));
		}
	}
}

namespace Yx.Tasks
{
	public class TaskManager : Jalrinor.Tasks.TaskManager
	{
	}
}
