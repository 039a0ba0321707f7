/*
 * Sets the idle field of view, then blends the active camera action's field of view to it over the
 * given seconds using real time, so Time.timeScale does not affect the blend.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Tasks;
using Jalrinor.Cs;
using Caldafen.Gcm;

public class UIFovTask : AbsCoroutineTask {
	
	public float fov = 0;
	public float time = 0;
	
	public UIFovTask(float fov, float time){
		this.fov = fov;
		this.time = time;
	}
	
	public override IEnumerator OnProccess() {
		SingletonScript<ShooterGameTricker>.Instance.idleFov = fov;
		//set enter time so that camera action will take over slowly
		SingletonScript<CameraAction>.Instance.currentAction.enterTime = time;
		
		float from = SingletonScript<CameraAction>.Instance.currentAction.cameraFov;

		float currentTime = 0;
		float previousTime = Time.realtimeSinceStartup;
		float deltaTime = Time.realtimeSinceStartup - previousTime;
		while(currentTime <= time){
			deltaTime = Time.realtimeSinceStartup - previousTime;
			previousTime = Time.realtimeSinceStartup;
			currentTime += deltaTime;
			// The last step can overshoot time, but Mathf.Lerp clamps t to 1, so the field of view
			// ends on the target.
			SingletonScript<CameraAction>.Instance.currentAction.cameraFov = Mathf.Lerp(from, fov, currentTime / time);
			yield return null;
		}
	}
}
