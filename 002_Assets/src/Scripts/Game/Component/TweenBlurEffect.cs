/*
 * Tweens a BlurEffect's iteration count between two values, applying blurSpread on each update and
 * switching the effect on or off.
 */
using UnityEngine;

/// <summary>
/// 改变BlurEffect的迭代次数; 降到0时关掉模糊, 大于0时打开.
/// </summary>
public class TweenBlurEffect : UITweener
{
	public int fromIterations;
	public int toIterations;
	public float blurSpread = 0.6f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		BlurEffect blur = GetComponent<BlurEffect>();
		if (blur != null)
		{
			// For example, from 4 to 0 at factor 0.5 gives 2.
			blur.iterations = Mathf.RoundToInt(fromIterations * (1f - factor) + toIterations * factor);
			blur.blurSpread = blurSpread;
			// Disabled only at the end, so a mid-tween rounding to 0 leaves the effect enabled.
			if (isFinished && blur.iterations == 0)
			{
				blur.enabled = false;
			}
			else if (blur.iterations > 0)
			{
				blur.enabled = true;
			}
		}
	}
}
