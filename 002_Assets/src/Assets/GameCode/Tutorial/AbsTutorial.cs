/*
 * Tutorial steps form a singly linked chain through nextTutorial, and the manager's
 * currentTutorial always points at the running step. tutorialManager must be set before
 * StartTutorial is called; the manager's Add sets it.
 */
namespace Jalrinor.Tutorials
{
	/// <summary>
	/// 教程的一步: 开始时成为管理器的当前步, 结束后开始下一步.
	/// </summary>
	public abstract class AbsTutorial
	{
		public AbsTutorialManager tutorialManager;
		public AbsTutorial nextTutorial;

		private bool isDone;

		public virtual bool IsDone
		{
			get { return isDone; }
			set { isDone = value; }
		}

		public virtual void StartTutorial()
		{
			// This is assigned before OnStart, so OnStart already sees this step as the current
			// one.
			tutorialManager.currentTutorial = this;
			OnStart();
		}

		public virtual void EndTutorial()
		{
			IsDone = true;
			OnEnd();
			if (nextTutorial != null)
			{
				nextTutorial.StartTutorial();
			}
			else
			{
				// For the last step this clears currentTutorial, which makes the manager's
				// IsRunning return false.
				tutorialManager.currentTutorial = null;
			}
		}

		public abstract void OnStart();

		public abstract void OnEnd();
	}
}
