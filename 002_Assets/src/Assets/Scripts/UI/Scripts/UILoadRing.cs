/*
 * Turns the transform clockwise in 30-degree steps, 360 divided by 12, every 0.3 seconds while the
 * object stays active. The loop starts again each time the object is enabled.
 */
using UnityEngine;
using System.Collections;

public class UILoadRing : MonoBehaviour 
{
	public UnityEngine.Transform selfTransform;
	private float stepTime = 0.3f;
	private float stepAngle;

	private int stepCount = 12;
	
	void Awake()
	{
		selfTransform = this.transform;

	}
	
	void OnEnable()
	{
		StartCoroutine(RotateC());
	}
	IEnumerator RotateC()
	{
		stepAngle = 360f/stepCount;
		
		while (gameObject.active)
		{
			Vector3 newRotation = selfTransform.localEulerAngles;
			newRotation.z -= stepAngle;
			selfTransform.localEulerAngles = newRotation;
			yield return new WaitForSeconds(stepTime);
		}
	}

}
