/*
 * StartTutorial does nothing while a step is current. Otherwise it empties the list, lets the
 * subclass Init rebuild it through Add, and starts the first step, which then hands control down
 * the chain.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Jalrinor.Tutorials
{
	/// <summary>
	/// 教程管理: Init中Add各步(依次相连), StartTutorial从第一步开始.
	/// </summary>
	public abstract class AbsTutorialManager : MonoBehaviour
	{
		public AbsTutorial currentTutorial;

		protected readonly List<AbsTutorial> tutorials = new List<AbsTutorial>();

		public abstract void Init();

		public void Add(AbsTutorial tutorial)
		{
			tutorial.tutorialManager = this;
			if (tutorials.Count > 0)
			{
				// Links the previous last step to the new one, so the steps run in the order they
				// were added.
				tutorials[tutorials.Count - 1].nextTutorial = tutorial;
			}
			tutorials.Add(tutorial);
		}

		public virtual void StartTutorial()
		{
			if (IsRunning())
			{
				return;
			}
			// Without this clear, a second run would link the newly added steps after the steps of
			// the earlier run.
			tutorials.Clear();
			Init();
			if (tutorials.Count > 0)
			{
				tutorials[0].StartTutorial();
			}
		}

		public bool IsRunning()
		{
			return currentTutorial != null;
		}
	}
}
