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
		recoilTime = Mathf.Min(recoilTime + recoilTimeStep, 1f);
	}

	public override void SetAcc(int value)
	{
		recoil = 10f * Mathf.Max(0f, 100 - value) / 50f;
		accurate = Mathf.Max(0f, 100 - value) / 50f;
	}

	public override Transform Calc(float time)
	{
		float num = ((!(enterTime > 0f) || !(enterTime - currentTime > 0f)) ? 1f : (Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime / (enterTime - currentTime)));
		currentTime += Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime;
		if (currentTime > enterTime)
		{
			num = ((!(time > 0f)) ? 1f : (Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime / time));
		}
		else
		{
			euler = CalcEuler(tempTarget);
		}
		float value = Mathf.Max(Time.time - tempTime - enterTime, 0f);
		Vector3 vector = tempTransform.rotation * (withAccurate ? (new Vector3(accurateCurveX.Evaluate(value * accurateTimeScale), accurateCurveY.Evaluate(value * accurateTimeScale), 0f) * accurate) : Vector3.zero);
		Vector3 vector2 = tempTransform.rotation * ((!withRecoil || !(recoilTime > 0f)) ? Vector3.zero : (new Vector3(recoilCurveX.Evaluate(recoilTime), recoilCurveY.Evaluate(recoilTime), 0f) * recoil));
		LerpFov(targetCamera.fieldOfView, cameraFov, num);
		tempEuler.x = Mathf.Min(Mathf.Max(eulerXRange.x, euler.x), eulerXRange.y) + ((!(shakeTime > 0f)) ? 0f : (UnityEngine.Random.Range(0.5f, 1f) * shake * shakeTime));
		tempEuler.y = Mathf.Min(Mathf.Max(eulerYRange.x, euler.y), eulerYRange.y) + ((!(shakeTime > 0f)) ? 0f : (UnityEngine.Random.Range(0.5f, 1f) * shake * shakeTime));
		tempEuler.z = Mathf.Min(Mathf.Max(eulerZRange.x, euler.z), eulerZRange.y);
		shakeTime -= Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime;
		recoilTime -= Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime * recoilTime * recoilTimeScale;
		recoilTime = Mathf.Max(0f, recoilTime);
		Vector3 vector3 = refrenceTrans.rotation * Quaternion.Euler(euler) * new Vector3(0f, 0f, 0f - distance);
		Vector3 vector4 = leverTransform.position + refrenceTrans.rotation * Quaternion.Euler(tempEuler) * new Vector3(0f, 0f, -10f);
		Vector3 vector5 = Vector3.Lerp(theTransform.position, leverTransform.position + vector3, num);
		if (Vector3.Angle(targetTransform.position - vector4, targetTransform.position - vector5) < 1f || Vector3.Angle(targetTransform.position - vector4, targetTransform.position - vector5) > 179f)
		{
			tempPosition = theTransform.position;
			tempTransform.position = vector4;
			tempTransform.LookAt(targetTransform.position + vector + vector2);
			tempTransform.position = vector5;
		}
		else
		{
			tempTransform.position = vector5;
			tempTransform.LookAt(tempTarget);
		}
		if (shakeTime > 0f)
		{
			tempTransform.position += UnityEngine.Random.onUnitSphere * shakePosition * shakeTime;
		}
		return tempTransform;
	}
}
