/*
 * Base for singleton video-ad managers. Subclasses supply per-key limits, reset and reward logic.
 * This class passes show and availability requests to the current Android activity through the
 * Java bridge, and keeps per-key counts in PlayerPrefs. ShowVideo stores the requested id in
 * currentId before it calls the activity, and any bridge exception is logged and swallowed.
 */
using Jalrinor.Cs;

public abstract class AbsVideoAds<T> : Singleton<T> where T : AbsVideoAds<T>, new() {
	
	public string currentId = null;
	
	public bool isVideoReady = false;
	
	public abstract int GetMaxCount(string key);
	
	public abstract void Reset();
	
	public abstract void Reward(string key);
	
	public virtual void VideoReady()
	{
		isVideoReady = true;
	}
	
	public virtual void VideoUnready()
	{
		isVideoReady = false;
	}
	
	public virtual void ShowVideo (string id)
	{
		try {
			currentId = id;
			UnityEngine.AndroidJavaClass unityPlayer = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
			UnityEngine.AndroidJavaObject activity = unityPlayer.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
			activity.Call("ShowVideo");
		}
		catch(System.Exception e)
		{
			Dev.Log.D(e);
		}
	}
	
	
	public virtual bool CanShowVideo ()
	{
		try {
			UnityEngine.AndroidJavaClass unityPlayer = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer");
			UnityEngine.AndroidJavaObject activity = unityPlayer.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity");
			return activity.Call<bool>("CanShowVideo");
		}
		catch(System.Exception e)
		{
			Dev.Log.D(e);
		}
		// Reached only when the Java call throws, so any bridge failure reads as "no video
		// available".
		return false;
	}

	public virtual int GetCurrentCount (string key)
	{
		// A key that was never saved reads as 0.
		return UnityEngine.PlayerPrefs.GetInt(key);
	}
	
	public virtual void SetCurrentCount(string key, int count)
	{
		UnityEngine.PlayerPrefs.SetInt(key, count);
	}
}
