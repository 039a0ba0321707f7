/*
 * Shows this button only when a video is ready and today's count for key is below its max; a click
 * plays key's video.
 */
using UnityEngine;

/// <summary>
/// 商店的看视频按钮: 视频已就绪且今天还有次数时显示, 点击播放key的视频.
/// </summary>
public class UIVideoAdapter : MonoBehaviour
{
	public string key;

	private ShooterVideoAds videoAds;

	public void OnVideoAds(ShooterVideoAds videoAds)
	{
		this.videoAds = videoAds;
		gameObject.SetActiveRecursively(videoAds.isVideoReady && videoAds.GetCurrentCount(key) < videoAds.GetMaxCount(key));
	}

	void OnClick()
	{
		videoAds.ShowVideo(key);
	}
}
