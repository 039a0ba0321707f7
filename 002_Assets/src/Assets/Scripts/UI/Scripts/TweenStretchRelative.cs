/*
 * A tween that blends the UIStretch relativeSize linearly. Both ends default to one, so an unset
 * tween keeps the full relative size.
 */
using UnityEngine;

/// <summary>
/// 改变UIStretch的相对大小.
/// </summary>
public class TweenStretchRelative : UITweener
{
	public Vector2 from = Vector2.one;
	public Vector2 to = Vector2.one;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		UIStretch stretch = GetComponent<UIStretch>();
		if (stretch != null)
		{
			stretch.relativeSize = from * (1f - factor) + to * factor;
		}
	}
}
