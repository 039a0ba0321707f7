/*
 * Shows or hides the reload ring. While shown, it fills from 0 toward 1 over time seconds,
 * stopping early once the ring is disabled. For example, with time 2 the ring is half full after
 * one second.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 换弹圈: 显示时在time秒内转满(隐藏即停), 或隐藏.
/// </summary>
public class UIPlayerReloadTask : AbsShooterCoroutineTask
{
	bool show;
	float time;

	public UIPlayerReloadTask(bool show, float time)
	{
		this.show = show;
		this.time = time;
	}

	public override IEnumerator OnProccess()
	{
		UISprite ring = goPool.FindComponent<UISprite>("war_01_ring_02");
		ring.enabled = show;
		for (float t = 0; show && ring != null && ring.enabled && t < time; t += Time.deltaTime)
		{
			ring.fillAmount = t / time;
			yield return null;
		}
	}
}
