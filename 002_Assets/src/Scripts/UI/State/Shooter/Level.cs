/*
 * Runs the level panel's UI state, choosing which mission group the "_UI" MissionGroupAdapter
 * shows each time the state is entered. Reset first resets the adapter, then takes the mission
 * from the "ShooterPlaying" scene parameter when coming from ReadyState, otherwise from a
 * MissionInfo message, otherwise from ShooterData's latest group. The feature view rectangle is
 * shown once the base entry coroutines finish and hidden before the base exit coroutines run.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.UI;

public class LevelState : AbsShooterMainCoroutineUIState {
	public override void Reset(AbsUIState fromState, params object[] messages){
		GameObjectPool.Instance.FindComponent<MissionGroupAdapter>("_UI").Reset();
		if (fromState is ReadyState) {
			// Coming from ReadyState, messages are ignored; mission_group 3 gives Goto(2).
			Jalrinor.Excel.MissionInfo readyMission = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying").missionInfo;
			GameObjectPool.Instance.FindComponent<MissionGroupAdapter>("_UI").Goto(readyMission.mission_group - 1);
		} else {
			ShooterMessageHelper.OnType(messages)
			.Case<Jalrinor.Excel.MissionInfo>((mission) => {
				GameObjectPool.Instance.FindComponent<MissionGroupAdapter>("_UI").Goto(mission.mission_group - 1);
			})
			.Default(() => {
				// With no MissionInfo message, the latest group is passed as is, without
				// subtracting one.
				GameObjectPool.Instance.FindComponent<MissionGroupAdapter>("_UI").Goto(ShooterData.Instance.GetLatestMissionGroup());
			});
		}
	}

	public override IEnumerator Usurp (AbsUIState state, params object[] messages){
		yield return base.Usurp(state, messages);
		// Shown only after the base coroutine completes.
		Platform.ShowFeatureviewRect(Platform.LAND_BOTTOM);
	}
	
	public override IEnumerator Usurped (AbsUIState state, params object[] messages){
		// Hidden before the base coroutine starts.
		Platform.HideFeatureview();
		yield return base.Usurped(state, messages);
	}
	
	public override IEnumerator Suppress(AbsUIState state, params object[] messages){
		
		yield return base.Suppress(state, messages);
		Platform.ShowFeatureviewRect(Platform.LAND_BOTTOM);
	}
	
	public override IEnumerator Suppressed(AbsUIState state, params object[] messages){
		Platform.HideFeatureview();
		yield return base.Suppressed(state, messages);
	}

	public override string Key() {
		return "STATE_LEVEL";
	}

	public override string GoName() {
		return "level_01panel";
	}
}
