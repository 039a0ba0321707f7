/*
 * A tween that blends the UISprite fillAmount linearly. With the defaults 0 to 1, a factor of 0.25
 * gives a quarter fill.
 */
using UnityEngine;

/// <summary>
/// 改变UISprite的填充量.
/// </summary>
public class TweenProgress : UITweener
{
	public float from;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		UISprite sprite = GetComponent<UISprite>();
		if (sprite != null)
		{
			sprite.fillAmount = from * (1f - factor) + to * factor;
		}
	}
}
