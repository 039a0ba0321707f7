/*
 * Renders one target's layer into a 512×512 texture and gives it to a projector as _ShadowTex, and
 * each LateUpdate keeps the camera at a fixed offset from the target. If there is no target at
 * Awake, nothing is created and the component stays idle.
 */
using UnityEngine;

public class CameraShadow : MonoBehaviour
{
	public Camera shadowCamera;

	public RenderTexture shadowTexture;

	public Projector projector;

	public Transform targetTransform;

	public Transform selfTransform;

	public Vector3 positionOffset = Vector3.zero;

	public Vector3 rotationOffset = Vector3.zero;

	private void Awake()
	{
		if (targetTransform == null)
		{
			return;
		}
		if (shadowCamera == null)
		{
			shadowCamera = GetComponent<Camera>();
		}
		if (projector == null)
		{
			projector = GetComponent<Projector>();
		}
		shadowTexture = new RenderTexture(512, 512, 16);
		shadowTexture.Create();
		shadowTexture.filterMode = FilterMode.Bilinear;
		shadowTexture.wrapMode = TextureWrapMode.Clamp;
		shadowCamera.cullingMask = LayerHelper.Layer(targetTransform.gameObject.layer);
		shadowCamera.targetTexture = shadowTexture;
		projector.material.SetTexture("_ShadowTex", shadowTexture);
		projector.material.color = Color.red;
		selfTransform = transform;
	}

	private void OnDestroy()
	{
		if (shadowTexture != null)
		{
			shadowTexture.Release();
			Object.Destroy(shadowTexture);
		}
	}

	private void LateUpdate()
	{
		if (targetTransform != null)
		{
			selfTransform.rotation = targetTransform.rotation * Quaternion.Euler(rotationOffset);
			// The position offset is applied in the offset rotation's frame, so it turns with the
			// target.
			selfTransform.position = selfTransform.rotation * positionOffset + targetTransform.position;
		}
	}
}
