/*
 * Every frame, copies theData.func() into the fillAmount of the UISprite on this object; it does
 * nothing while either is null.
 */
using UnityEngine;

/// <summary>
/// 每帧用theData的值(0-1)填充同物体上的UISprite, 如技能冷却.
/// </summary>
public class FuncProgress : MonoBehaviour
{
	public FuncData<float> theData;

	void Update()
	{
		if (theData != null && theData.func != null)
		{
			GetComponent<UISprite>().fillAmount = theData.func();
		}
	}
}
