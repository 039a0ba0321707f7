/*
 * Base for tasks that leave the current screen by loading a scene. They either load a mission
 * scene, or store a MainSceneParam with a UI state and messages and then load the main scene
 * through the loading scene; PlayingParam exposes the playing scene's shared parameters.
 */
using Jalrinor.Cs;
using Jalrinor.Scenes;

/// <summary>
/// 经加载场景进入关卡或回主菜单.
/// </summary>
public abstract class AbsUIMissionTask : AbsShooterNormalTask
{
	protected PlayingSceneParam PlayingParam
	{
		get { return ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying"); }
	}

	protected void Load(string loadingLevel, string level)
	{
		ChangeState("STATE_LOADING_MISSION");
		SceneManager.Instance.LoadLevelAsync(loadingLevel, level, SingletonScript<Handler>.Instance);
	}

	/// <summary>
	/// 回主菜单, 进入界面状态stateName.
	/// </summary>
	protected void BackToMain(string stateName, params object[] messages)
	{
		MainSceneParam param = new MainSceneParam();
		param.uiStateName = stateName;
		param.messages = messages;
		ShooterSceneParam.SetSceneParam("ShooterMain", param);
		Load("ShooterLoading", "ShooterMain");
	}
}
