/*
 * Restarts both the stretch and fade tweens on the crosshair hit marker from their beginning, so
 * each hit replays the whole effect.
 */
using UnityEngine;

public class UICrossHairHittedTask : AbsShooterNormalTask {

	public override void OnProccess() {
		TweenStretchRelative tsr = goPool.FindComponent<TweenStretchRelative>("crosshair_hitted");
		TweenAlpha ta = goPool.FindComponent<TweenAlpha>("crosshair_hitted");
		tsr.ResetToBeginning();
		tsr.enabled = true;
		ta.ResetToBeginning();
		ta.enabled = true;
	}
}
