/*
 * Replays the crosshair stretch tween from its beginning each time the task runs.
 */
using UnityEngine;

public class UICrossHairScaleTask : AbsShooterNormalTask {

	public override void OnProccess() {
		TweenStretchRelative tsr = goPool.FindComponent<TweenStretchRelative>("crosshair");
		tsr.ResetToBeginning();
		tsr.enabled = true;
	}
}
