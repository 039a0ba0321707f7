/*
 * A tween that blends the UIAnchor relativeOffset linearly, from 'from' at factor 0 to 'to' at
 * factor 1.
 */
using UnityEngine;

/// <summary>
/// 移动UIAnchor的相对位置.
/// </summary>
public class TweenAnchor : UITweener
{
	public Vector2 from;
	public Vector2 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		UIAnchor anchor = GetComponent<UIAnchor>();
		// Without a UIAnchor on this object the tween has no effect.
		if (anchor != null)
		{
			anchor.relativeOffset = from * (1f - factor) + to * factor;
		}
	}
}
