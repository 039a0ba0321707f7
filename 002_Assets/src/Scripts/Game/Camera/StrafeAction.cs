/*
 * Aims a character's IK chain and a follow camera for strafing, and LateUpdate runs Calc once per
 * unpaused frame before copying ftTransform's pose onto theTransform. Calc uses scratch
 * transforms, created once by Init, to turn the stored aim angles into a rotation of
 * ikParentTrans. Those angles are clamped and offset by recoil and shake. Calc also places
 * ftTransform at a fixed offset from ftTargetTransform. Enter with a Vector3 makes CalcEuler
 * re-aim at that point every frame for enterTime seconds.
 */
using System;
using UnityEngine;
using Jalrinor.Components;

public class StrafeAction : AbsCameraAction
{
	public Transform theTransform;

	public Transform ikTransform;

	public Transform ikRefrenceTrans;

	public Transform ikChildTrans;

	public Transform ikParentTrans;

	public Transform ikTempChildTrans;

	public Transform ikTempParentTrans;

	public Transform ikTempTargetTrans;

	public SphereCollider ikSphere;

	public Vector3 euler = Vector3.zero;

	public Vector2 eulerXRange;

	public Vector2 eulerYRange;

	public Vector2 eulerZRange;

	public Transform ftTransform;

	public Transform ftTargetTransform;

	public Vector3 ftPositionOffset;

	public Vector3 ftRotationOffset;

	public bool withRecoil;

	public float followTime = 1f;

	public float recoil = 1f;

	public float recoilTimeStep = 0.1f;

	public float recoilTimeScale = 1f;

	public float recoilTime;

	public AnimationCurve recoilCurveX;

	public AnimationCurve recoilCurveY;

	private float currentTime;

	private bool inited;

	public Vector3 tempEuler;

	public Vector3 tempDlaTarget;

	private int forCount = 1;

	public override void Rotate(Vector3 offset, float t)
	{
		// Moves a fraction t * rotateT of the way toward the offset angle, then clamps each axis:
		// offset.x 10, rotateScale 1 and a fraction of 0.5 add 5 to euler.x.
		euler = Vector3.Lerp(euler, euler + offset * rotateScale, t * rotateT);
		euler.x = Mathf.Min(Mathf.Max(eulerXRange.x, euler.x), eulerXRange.y);
		euler.y = Mathf.Min(Mathf.Max(eulerYRange.x, euler.y), eulerYRange.y);
		euler.z = Mathf.Min(Mathf.Max(eulerZRange.x, euler.z), eulerZRange.y);
	}

	public override void Recoil(float value)
	{
		// Steps back instead of forward when the next step would reach 1, which keeps the curve
		// position below 1: 0.95 with step 0.1 becomes 0.85.
		recoilTime = ((recoilTime + recoilTimeStep >= 1f) ? (recoilTime - recoilTimeStep) : (recoilTime + recoilTimeStep));
	}

	public override void Refresh()
	{
	}

	public override void Enter(ICameraAction lastAction, params object[] messages)
	{
		ShooterMessageHelper.OnType(messages).Case(delegate(Vector3 position)
		{
			tempDlaTarget = position;
			euler = CalcEuler(tempDlaTarget);
			// Resetting currentTime starts the entry phase, during which Calc re-aims at this
			// point every frame.
			currentTime = 0f;
		});
		ftTransform.position = theTransform.position;
		ftTransform.rotation = theTransform.rotation;
		entered = true;
		enabled = true;
	}

	public void Awake()
	{
		Init();
	}

	public override void Init()
	{
		if (!inited)
		{
			inited = true;
			if (ikTransform == null)
			{
				ikTransform = transform;
			}
			if (ikTempChildTrans == null)
			{
				ikTempChildTrans = new GameObject("ikTempChildGo").transform;
				ikTempChildTrans.parent = ikTransform;
			}
			if (ikTempParentTrans == null)
			{
				ikTempParentTrans = new GameObject("ikTempParentGo").transform;
				ikTempParentTrans.parent = ikTransform;
				ikTempParentTrans.gameObject.layer = LayerMask.NameToLayer("IK");
				ikSphere = ComponentHelper.Get<SphereCollider>(ikTempParentTrans.gameObject);
				ikSphere.radius = 0f;
			}
			if (ikTempTargetTrans == null)
			{
				ikTempTargetTrans = new GameObject("ikTempTargetGo").transform;
				ikTempTargetTrans.parent = ikTransform;
			}
			if (ftTransform == null)
			{
				ftTransform = new GameObject("ftTransformGo").transform;
			}
			// Setting currentTime past enterTime makes Calc start in the follow phase, so it does
			// not aim at tempDlaTarget before any Enter.
			currentTime = enterTime + 1f;
		}
	}

	public void LateUpdate()
	{
		if (Time.timeScale > 0f)
		{
			Calc();
			theTransform.position = ftTransform.position;
			theTransform.rotation = ftTransform.rotation;
		}
	}

	public void Calc()
	{
		float t = ((enterTime > 0f && enterTime - currentTime > 0f) ? (Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime / (enterTime - currentTime)) : 1f);
		currentTime += Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime;
		if (currentTime > enterTime)
		{
			t = ((followTime > 0f) ? (Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime / followTime) : 1f);
		}
		else
		{
			euler = CalcEuler(tempDlaTarget);
		}
		LerpFov(targetCamera.fieldOfView, cameraFov, 0.1f);
		recoilTime = Mathf.Max(0f, recoilTime);
		// Recoil is subtracted from pitch and added to yaw only while withRecoil is set and
		// recoilTime is positive, and shake adds a random 50–100% of shake * shakeTime to both.
		tempEuler.x = Mathf.Min(Mathf.Max(eulerXRange.x, euler.x), eulerXRange.y) - ((withRecoil && recoilTime > 0f) ? (recoilCurveX.Evaluate(recoilTime) * recoil) : 0f) + ((shakeTime > 0f) ? (UnityEngine.Random.Range(0.5f, 1f) * shake * shakeTime) : 0f);
		tempEuler.y = Mathf.Min(Mathf.Max(eulerYRange.x, euler.y), eulerYRange.y) + (((withRecoil && recoilTime > 0f) ? (recoilCurveY.Evaluate(recoilTime) * recoil) : 0f) + ((shakeTime > 0f) ? (UnityEngine.Random.Range(0.5f, 1f) * shake * shakeTime) : 0f));
		tempEuler.z = Mathf.Min(Mathf.Max(eulerZRange.x, euler.z), eulerZRange.y);
		recoilTime -= Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime * recoilTime * recoilTimeScale;
		recoilTime = Mathf.Max(0f, recoilTime);
		shakeTime -= Jalrinor.Cs.SingletonScript<GameManager>.Instance.DeltaTime;
		ikTempChildTrans.position = ikChildTrans.position;
		ikTempChildTrans.rotation = ikChildTrans.rotation;
		ikTempParentTrans.position = ikParentTrans.position;
		ikTempParentTrans.rotation = ikParentTrans.rotation;
		// With the parent copy under the child copy, the next rotation swings the pair rigidly
		// around the child's pivot until the child copy has the wanted rotation.
		ikTempParentTrans.parent = ikTempChildTrans;
		ikTempChildTrans.rotation = ikRefrenceTrans.rotation * Quaternion.Euler(tempEuler);
		ikTempParentTrans.parent = ikTransform;
		ikTempChildTrans.parent = ikTempParentTrans;
		// Moving the parent copy, with the child attached, back to the real parent's position
		// cancels the swing's translation and keeps only its rotation.
		ikTempParentTrans.position = ikParentTrans.position;
		ikTempParentTrans.parent = ikTransform;
		ikTempChildTrans.parent = ikTransform;
		// If ikChildTrans moves rigidly with ikParentTrans, it ends up turned to
		// ikRefrenceTrans.rotation * Euler(tempEuler).
		ikParentTrans.position = ikTempParentTrans.position;
		ikParentTrans.rotation = ikTempParentTrans.rotation;
		// With a blend factor of 1, both lerps land exactly on ftTargetTransform's pose plus the
		// rotation offset and the rotated position offset.
		ftTransform.rotation = Quaternion.Lerp(theTransform.rotation, ftTargetTransform.rotation * Quaternion.Euler(ftRotationOffset), 1f);
		ftTransform.position = Vector3.Lerp(theTransform.position, ftTargetTransform.rotation * ftPositionOffset + ftTargetTransform.position, 1f);
		if (shakeTime > 0f)
		{
			ftTransform.position += UnityEngine.Random.onUnitSphere * shakePosition * shakeTime;
		}
	}

	public Vector3 CalcEuler(Vector3 target)
	{
		ikTempTargetTrans.position = target;
		Vector3 euler = Vector3.zero;
		ikTempChildTrans.position = ikChildTrans.position;
		ikTempChildTrans.rotation = ikChildTrans.rotation;
		ikTempParentTrans.position = ikParentTrans.position;
		ikTempParentTrans.rotation = ikParentTrans.rotation;
		// The child copy looks at the target from the real child's position and is then reparented
		// under ikRefrenceTrans, so its local Euler angles give the aim relative to that
		// reference.
		ikTempChildTrans.parent = ikTempParentTrans;
		ikTempChildTrans.LookAt(ikTempTargetTrans);
		ikTempChildTrans.parent = ikRefrenceTrans;
		euler = ikTempChildTrans.localEulerAngles;
		ikTempParentTrans.parent = ikTransform;
		ikTempChildTrans.parent = ikTransform;
		// Angles come back in the 0–360 range, and values above 180 are wrapped (350 becomes -10)
		// so they compare correctly with signed clamp ranges.
		euler.x = ((euler.x > 180f) ? (euler.x - 360f) : euler.x);
		euler.y = ((euler.y > 180f) ? (euler.y - 360f) : euler.y);
		euler.z = ((euler.z > 180f) ? (euler.z - 360f) : euler.z);
		return euler;
	}
}
