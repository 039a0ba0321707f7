/*
 * Singleton bridge that receives video ad results, runs a one-shot reward callback, and tracks a
 * pause panel timer. Each frame it checks whether the video icon area was hit, starts video ad
 * "21" and registers the double-reward callback. That callback grants bucks, hides the icon and
 * freezes game time until HideContent restores it three real seconds later.
 */
using UnityEngine;
using System;
using System.Collections;
using Jalrinor.Cs;

public class AdVedioCallBack : MonoBehaviour {
	
	private Action callback;
	private static AdVedioCallBack mInstance;
	public static AdVedioCallBack Instance {
		get {
			return mInstance;
		}
	}

	void Awake() {
		Debug.Log ("+++AdVedioCallBack Awake: ");
		mInstance = this;
		DontDestroyOnLoad (this.gameObject);
	}

	public void handleResult(String result){
		Debug.Log ("+++AdVedioCallBack handleResult: " + result);
		// Only the result "1" fires the callback; a non-empty, non-numeric result makes int.Parse
		// throw.
		if (!string.IsNullOrEmpty (result) && int.Parse (result) == 1) {
			Debug.Log("+++AdVedioCallBack");
			if (this.callback != null) {
				// The callback is cleared after it runs, so one result grants at most one reward.
				this.callback ();
				this.callback = null;
			}
		}
	}

	public void SetCallback(Action action){
		this.callback = action;
	}

	IEnumerator normalDelay(string type) {
		Debug.Log("+++ normalDelay 0.2s");
		yield return new WaitForSeconds(0.2f);
		Adunion4Unity.Instance.AndroidAds(type);
	}

	public void showFullAdNormalDelay(string type) {
		Adunion4Unity.Instance.ShowFullScreenAd(type);
	}

	public float pausePanelStartRealTime = 0;
	public bool pauseAdPanelEnable = false;
	public void whenPausePanelOn() {
		pauseAdPanelEnable = true;
		startPauseTimer();
	}

	public void whenPausePanelOff() {
		pauseAdPanelEnable = false;
	}

	public void startPauseTimer() {
		pausePanelStartRealTime = Time.realtimeSinceStartup;
	}

	float overAdDelayTime = 2f;
	IEnumerator GameoverDelay() {
		Debug.Log("+++ GameOverlDelay:" + overAdDelayTime + "s");
		yield return new WaitForSeconds(overAdDelayTime);
	}

	public void showFullAdGameOverDelay() {
	}
	
	float videoIconDelayTime = 2.2f;
	/// <summary>
	/// Real time is used so the five-second pause panel window still counts while timeScale is 0,
	/// and any touch restarts that window.
	/// </summary>
	void Update() {
		if(pauseAdPanelEnable && (Time.realtimeSinceStartup - pausePanelStartRealTime) > 5){
			pauseAdPanelEnable = false;
		}
		if(pauseAdPanelEnable && Input.touchCount > 0){
			startPauseTimer();
		}

		if(Adunion4Unity.Instance.CheckInVideoIconArea() == true){
			Adunion4Unity.Instance.ShowVideoAd("21");
			SetCallback(doubleRewardCallback);
		}
	}

	public void doubleRewardCallback() {
		ShooterData.Instance.UpdateItemInfo("Video",
		                                    "item01",
		                                    Adunion4Unity.Instance.missionBuckCount,
		                                    true,
		                                    true);
		
		UIGuider.Instance.ShowContent("Congratulations!\nYou have got another " + Adunion4Unity.Instance.missionBuckCount + " Bucks");

		Adunion4Unity.Instance.HiddenVideoIcon();
		
		
		// Freezing game time pauses play while the message shows; HideContent waits in real
		// seconds because a scaled wait would never finish at timeScale 0.
		Time.timeScale = 0;
		StartCoroutine("HideContent");
	}

	IEnumerator delayVideoIcon() {
		yield return new WaitForSeconds(videoIconDelayTime);
		Adunion4Unity.Instance.ShowVideoIcon();
	}

	public void showVideoIconAfterReward() {
		// A coroutine started by name only runs if the string matches the method name exactly.
		StartCoroutine("delayVideoIcon");
	}

	#region LitterLogic
	public IEnumerator HideContent() {
		yield return new WaitForSecondsRealtime(3);
		UIGuider.Instance.guideContent.enabled = false;
		UIGuider.Instance.guideContentFrame.enabled = false;
		UIGuider.Instance.blackBg.SetActiveRecursively(false);
		Time.timeScale = 1;
	}
	
	public void ShowContent(){
		UIGuider.Instance.ShowContent("In the process of development\nplease look forward to it.");
		StartCoroutine("HideContent");

	}
	#endregion
}
