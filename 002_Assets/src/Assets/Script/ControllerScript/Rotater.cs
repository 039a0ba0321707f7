/*
 * While start is true, each frame adds speed × deltaTime to the local Euler angles.
 */
using UnityEngine;

/// <summary>
/// start时按speed(度/秒)旋转, 如加特林的枪管.
/// </summary>
public class Rotater : MonoBehaviour
{
	public bool start;
	public Vector3 speed = new Vector3(0, 0, 720);

	void Update()
	{
		if (start)
		{
			transform.localEulerAngles += speed * Time.deltaTime;
		}
	}
}
