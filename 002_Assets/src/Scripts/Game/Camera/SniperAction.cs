/*
 * Drives a scoped camera: each Calc call moves tempTransform toward a point behind the lever
 * transform and aims it at the target, blending in timed sway, a decaying recoil kick and a
 * shrinking shake. Enter copies the previous idle view and records the start time, Recoil and
 * SetAcc set recoilTime and the offset sizes, and Calc uses them every frame.
 */
using System;
using UnityEngine;
using Jalrinor.Components;

public class SniperAction : IdleAction
{
	public bool withAccurate;

	public float accurate = 0.1f;

	public float accurateTimeScale = 1f;

	public AnimationCurve accurateCurveX;

	public AnimationCurve accurateCurveY;

	public bool withRecoil;

	public float recoil = 1f;

	public float recoilTimeStep = 0.1f;

	public float recoilTimeScale = 1f;

	public float recoilTime;

	public AnimationCurve recoilCurveX;

	public AnimationCurve recoilCurveY;

	public float tempTime;

	public override void Enter(ICameraAction lastAction, params object[] messages)
	{
		if (lastAction is IdleAction)
		{
			IdleAction idleAction = (IdleAction)lastAction;
			euler = idleAction.euler;
		}
		base.Enter(lastAction, messages);
		tempTime = Time.time;
	}

	public override void Recoil(float value)
	{
		// Each shot moves the recoil curve position forward by recoilTimeStep, capped at 1 (0.95 +
		// 0.1 gives 1); Calc then decays it toward 0.
		recoilTime = Mathf.Min(recoilTime + recoilTimeStep, 1f);
	}

	public override void SetAcc(int value)
	{
		// Both sizes fall linearly with value and reach 0 at 100 or above: value 50 gives accurate
		// 1 and recoil 10, and value 0 gives 2 and 20.
		recoil = 10f * Mathf.Max(0f, 100 - value) / 50f;
		accurate = Mathf.Max(0f, 100 - value) / 50f;
	}

	public override Transform Calc(float time)
	{
		// While entering, the step is deltaTime over the time left, so the gap closes evenly by
		// enterTime: 0.02 / (0.5 - 0.3) = 0.1. Afterwards it is deltaTime / time, or 1 for an
		// instant snap.
		float currentLerp = ((enterTime > 0f && enterTime - currentTime > 0f) ? (Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime / (enterTime - currentTime)) : 1f);
		currentTime += Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime;
		if (currentTime > enterTime)
		{
			currentLerp = ((time > 0f) ? (Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime / time) : 1f);
		}
		else
		{
			euler = CalcEuler(tempTarget);
		}
		// Sway is timed from Enter's timestamp and holds at curve time 0 until the entry phase has
		// passed.
		float accurateTime = Mathf.Max(Time.time - tempTime - enterTime, 0f);
		Vector3 accurateOffset = tempTransform.rotation * (withAccurate ? (new Vector3(accurateCurveX.Evaluate(accurateTime * accurateTimeScale), accurateCurveY.Evaluate(accurateTime * accurateTimeScale), 0f) * accurate) : Vector3.zero);
		Vector3 recoilOffset = tempTransform.rotation * ((withRecoil && recoilTime > 0f) ? (new Vector3(recoilCurveX.Evaluate(recoilTime), recoilCurveY.Evaluate(recoilTime), 0f) * recoil) : Vector3.zero);
		LerpFov(targetCamera.fieldOfView, cameraFov, currentLerp);
		tempEuler.x = Mathf.Min(Mathf.Max(eulerXRange.x, euler.x), eulerXRange.y) + ((shakeTime > 0f) ? (UnityEngine.Random.Range(0.5f, 1f) * shake * shakeTime) : 0f);
		tempEuler.y = Mathf.Min(Mathf.Max(eulerYRange.x, euler.y), eulerYRange.y) + ((shakeTime > 0f) ? (UnityEngine.Random.Range(0.5f, 1f) * shake * shakeTime) : 0f);
		tempEuler.z = Mathf.Min(Mathf.Max(eulerZRange.x, euler.z), eulerZRange.y);
		shakeTime -= Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime;
		// Decay is proportional to the current value, e.g. 0.5 - 0.02 * 0.5 * 1 = 0.49, and the
		// clamp below keeps a large step from going negative.
		recoilTime -= Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime * recoilTime * recoilTimeScale;
		recoilTime = Mathf.Max(0f, recoilTime);
		Vector3 leverOffset = refrenceTrans.rotation * Quaternion.Euler(euler) * new Vector3(0f, 0f, 0f - distance);
		Vector3 lookFromPosition = leverTransform.position + refrenceTrans.rotation * Quaternion.Euler(tempEuler) * new Vector3(0f, 0f, -10f);
		Vector3 nextPosition = Vector3.Lerp(theTransform.position, leverTransform.position + leverOffset, currentLerp);
		// When the lever position and the clamped, shaken view line up with the target within 1
		// degree, the camera is aimed from lookFromPosition at the target plus the sway and recoil
		// offsets, then moved to nextPosition with that heading kept; otherwise it just looks at
		// tempTarget.
		if (Vector3.Angle(targetTransform.position - lookFromPosition, targetTransform.position - nextPosition) < 1f || Vector3.Angle(targetTransform.position - lookFromPosition, targetTransform.position - nextPosition) > 179f)
		{
			tempPosition = theTransform.position;
			tempTransform.position = lookFromPosition;
			tempTransform.LookAt(targetTransform.position + accurateOffset + recoilOffset);
			tempTransform.position = nextPosition;
		}
		else
		{
			tempTransform.position = nextPosition;
			tempTransform.LookAt(tempTarget);
		}
		if (shakeTime > 0f)
		{
			tempTransform.position += UnityEngine.Random.onUnitSphere * shakePosition * shakeTime;
		}
		return tempTransform;
	}
}
