/*
 * The base for camera behaviours. It holds the shared tuning fields, looks up the target camera
 * lazily and provides a default Exit. Subclasses supply Init, Refresh, Rotate, Recoil and Enter.
 * Shake only stores its value in shakeTime, and LerpFov sets the field of view at once rather than
 * over time.
 */
using UnityEngine;

/// <summary>
/// 相机动作基类: 由CameraAction切换, 进入时启用, 离开时停用; 调节值由ShooterGameTricker写入.
/// </summary>
public abstract class AbsCameraAction : MonoBehaviour, ICameraAction, ICameraRotate, ICameraShake, ICameraFov
{
	public float rotateScale = 1f;
	public float rotateT = 1f;
	public float enterTime;
	public float cameraFov = 30f;
	public float cameraFovTime;
	public float shake;
	public float shakeTime;
	public float shakePosition;
	public bool entered;

	[SerializeField]
	private Camera theCamera;
	/// <summary>
	/// Stored by SetAnimInfo for subclasses to read.
	/// </summary>
	protected AbsSoldierController.AnimInfo animInfo;

	/// <summary>
	/// 被控制的相机: 默认同物体上的相机, 否则主相机.
	/// </summary>
	public Camera targetCamera
	{
		get
		{
			if (theCamera == null)
			{
				theCamera = GetComponent<Camera>();
			}
			// The camera is cached once found. The fallback Camera.main is null when no camera is
			// tagged MainCamera.
			if (theCamera == null)
			{
				theCamera = Camera.main;
			}
			return theCamera;
		}
		set { theCamera = value; }
	}

	public abstract void Init();

	public abstract void Refresh();

	public abstract void Rotate(Vector3 offset, float t);

	public abstract void Recoil(float value);

	public abstract void Enter(ICameraAction lastAction, params object[] messages);

	public virtual void Exit(ICameraAction nextAction, params object[] messages)
	{
		entered = false;
		// Disabling the component stops Unity from calling its per-frame methods until it is
		// enabled again.
		enabled = false;
	}

	public void Shake(float value)
	{
		shakeTime = value;
	}

	public void LerpFov(float from, float to, float time)
	{
		// time is a Lerp fraction clamped to 0..1, not seconds. For example, 30 to 60 at 0.5 gives
		// 45.
		targetCamera.fieldOfView = Mathf.Lerp(from, to, time);
	}

	/// <summary>
	/// SetAcc and SetReferenceTrans are empty hooks for subclasses to override.
	/// </summary>
	public virtual void SetAcc(int value)
	{
	}

	public virtual void SetAnimInfo(AbsSoldierController.AnimInfo animInfo)
	{
		this.animInfo = animInfo;
	}

	public virtual void SetReferenceTrans(Transform referenceTrans)
	{
	}

	/// <summary>
	/// 调试画线.
	/// </summary>
	protected static class Dev
	{
		/// <summary>
		/// These are thin wrappers over Debug.DrawLine and draw only in the editor views.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end)
		{
			Debug.DrawLine(start, end);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
			Debug.DrawLine(start, end, color);
		}
	}
}
