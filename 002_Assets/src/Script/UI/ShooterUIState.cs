/*
 * Defines the playing and pause states of the shooter UI, each naming the other as its LastState
 * by key through ShooterUIManager. Entering pause shows a full-screen ad, the pause panel, task
 * progress and the feature view. It also freezes the game ticker's time scale and stops the
 * vehicle, UAV, heart and menu sounds. Leaving pause undoes these, and entering playing only hides
 * the pause panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.UI;
using static Adunion4Unity;
using AdUnionPlugin;
using Jalrinor;
using Jalrinor.Excel;

public class PlayingState : AbsShooterCoroutineUIState
{
	public override IEnumerator Usurp (AbsUIState state, params object[] messages)
	{
		GameObjectPool.Instance.Find ("pause_01panel").SetActiveRecursively (false);
		
		yield return null;
	}
	
	public override IEnumerator Usurped (AbsUIState state, params object[] messages)
	{	
		yield return null;
	}
	
	public override string Key ()
	{
		return "STATE_PLAYING";
	}
	
	public override AbsUIState LastState {
		get { return ShooterUIManager.Instance.Get ("STATE_PAUSE"); }
	}
}

public class PauseState : AbsShooterCoroutineUIState
{
	public override IEnumerator Usurp (AbsUIState state, params object[] messages)
	{
		Adunion4Unity.Instance.ShowFullScreenAd ("14");
		
		GameObjectPool.Instance.Find ("pause_01panel").SetActiveRecursively (true);
		
		// Freezes only the game ticker's time scale, not Unity's Time.timeScale.
		ShooterGameTricker.Instance.timeScale = 0f;

		PlayingSceneParam playingSceneParam = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
		// Expects taskInfos to hold at least three entries, read at indices 0 to 2, one per text
		// and star pair.
		Submit (new UITaskInfoBinder ("pause_01_txt01", null, "pause_01_star01", playingSceneParam.missionInfo.taskInfos [0]));
		Submit (new UITaskInfoBinder ("pause_01_txt02", null, "pause_01_star02", playingSceneParam.missionInfo.taskInfos [1]));
		Submit (new UITaskInfoBinder ("pause_01_txt03", null, "pause_01_star03", playingSceneParam.missionInfo.taskInfos [2]));
		
		ShooterSoundManager.Instance.StopEffect ("fx_vehicle");
		ShooterSoundManager.Instance.StopEffect ("fx_uav");
		ShooterSoundManager.Instance.StopEffect ("fx_heart");
		ShooterSoundManager.Instance.StopMusic ("m_startmenu2");
		
		Platform.ShowFeatureviewRect (Platform.LAND_BOTTOM);
		
		yield return null;
	}
	
	public override IEnumerator Usurped (AbsUIState state, params object[] messages)
	{
		// In the two loading scenes the pause panel is left alone, and Unity's Time.timeScale is
		// reset instead of the ticker's.
		if (Application.loadedLevelName != "ShooterLoading"
		    && Application.loadedLevelName != "ShooterLoadingMission")
			{
			GameObjectPool.Instance.Find ("pause_01panel").SetActiveRecursively (false);
			
			ShooterGameTricker.Instance.timeScale = 1f;
		} else {
			Time.timeScale = 1f;
		}
		
		// Menu music resumes only on a high system level, though pausing stopped it on every
		// level.
		if (SysInfoManager.IsSysLevelHigh) {
			ShooterSoundManager.Instance.PlayMusic ("m_startmenu2");
		}
		
		Platform.HideFeatureview ();
		
		yield return null;
	}
	
	public override string Key ()
	{
		return "STATE_PAUSE";
	}
	
	public override AbsUIState LastState {
		get { return ShooterUIManager.Instance.Get ("STATE_PLAYING"); }
	}
}
