/*
 * Switches scenes through a singleton that keeps parameters per scene name for the next scene to
 * read. Loads run as a coroutine on a MonoBehaviour the caller supplies. The two-step overload
 * records the target name and then loads the loading scene.
 */
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Cs;
using UnityEngine;

namespace Jalrinor.Scenes
{
	/// <summary>
	/// 场景参数基类.
	/// </summary>
	public class SceneParam
	{
	}

	/// <summary>
	/// 场景管理: 场景参数, 异步加载场景.
	/// </summary>
	public class SceneManager : Singleton<SceneManager>
	{
		private readonly Dictionary<string, SceneParam> sceneParams = new Dictionary<string, SceneParam>();

		/// <summary>
		/// 加载场景(Loading)之后要进入的场景.
		/// </summary>
		public string targetLevelName { get; set; }

		public SceneParam GetSceneParam(string scene)
		{
			SceneParam param;
			sceneParams.TryGetValue(scene, out param);
			// Returns null when no parameter was set for that scene.
			return param;
		}

		public void SetSceneParam(string scene, SceneParam param)
		{
			// A later call for the same scene replaces the earlier parameter.
			sceneParams[scene] = param;
		}

		public void LoadLevelAsync(string levelName, MonoBehaviour runner)
		{
			LoadLevelAsync(levelName, runner, null);
		}

		/// <summary>
		/// 先进入加载场景, 由它再进入目标场景.
		/// </summary>
		public void LoadLevelAsync(string loadingLevelName, string targetLevelName, MonoBehaviour runner)
		{
			// The target stays in the singleton until replaced, so scripts in the loading scene
			// read it from targetLevelName.
			this.targetLevelName = targetLevelName;
			LoadLevelAsync(loadingLevelName, runner, null);
		}

		/// <summary>
		/// 加载场景, listener在加载中保留, 加载完成时OnStopLoading.
		/// </summary>
		public void LoadLevelAsync(string levelName, MonoBehaviour runner, SceneLoading listener)
		{
			if (listener != null)
			{
				// Otherwise the listener would be destroyed with the old scene before
				// OnStopLoading runs.
				Object.DontDestroyOnLoad(listener.gameObject);
			}
			// The coroutine lives on runner; if the scene change destroys runner, the load still
			// completes but OnStopLoading is never called.
			runner.StartCoroutine(LoadC(levelName, listener));
		}

		private IEnumerator LoadC(string levelName, SceneLoading listener)
		{
			AsyncOperation op = Application.LoadLevelAsync(levelName);
			while (!op.isDone)
			{
				yield return null;
			}
			if (listener != null)
			{
				listener.OnStopLoading();
			}
		}
	}
}

/// <summary>
/// 加载场景脚本: 子类在Awake中决定加载哪个场景(默认defaultLoading).
/// </summary>
public class SceneLoading : MonoBehaviour
{
	public string defaultLoading = "ShooterMain";

	public virtual void Awake()
	{
	}

	private bool loadingHandled;

	/// <summary>
	/// 本加载场景是否已经开始加载(第一次调用返回false并记下).
	/// </summary>
	public bool LoadingHandled()
	{
		bool handled = loadingHandled;
		loadingHandled = true;
		return handled;
	}

	/// <summary>
	/// 加载完成.
	/// </summary>
	public virtual void OnStopLoading()
	{
		Dev.Log.D("[SceneLoading] loaded " + Application.loadedLevelName);
	}
}
