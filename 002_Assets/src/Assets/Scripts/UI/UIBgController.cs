/*
 * Loops a background effect. A 7 s progress tween runs, then a 1 s fade from alpha 1 to 0, then
 * the progress tween again with alpha reset to 1. Meanwhile the anchor tween loops on its own 7.7
 * s cycle.
 */
using UnityEngine;

public class UIBgController : MonoBehaviour
{
	public TweenProgress bgTweenProgress;

	public TweenAnchor bgTweenAnchor;

	public TweenAlpha bgTweenAlpha;

	private void Start()
	{
		bgTweenProgress.duration = 7f;
		bgTweenAnchor.duration = 7.7f;
		bgTweenAlpha.duration = 1f;
		bgTweenAlpha.from = 1f;
		bgTweenAlpha.to = 0f;
		bgTweenAnchor.style = UITweener.Style.Loop;
		EventDelegate.Add(bgTweenProgress.onFinished, delegate
		{
			BgTweenAlpha();
		});
		EventDelegate.Add(bgTweenAlpha.onFinished, delegate
		{
			BgTweenProgress();
		});
		BgTweenProgress();
	}

	private void BgTweenProgress()
	{
		bgTweenProgress.GetComponent<UIWidget>().alpha = 1f;
		bgTweenProgress.ResetToBeginning();
		bgTweenProgress.enabled = true;
	}

	private void BgTweenAlpha()
	{
		bgTweenAlpha.ResetToBeginning();
		bgTweenAlpha.enabled = true;
	}
}
