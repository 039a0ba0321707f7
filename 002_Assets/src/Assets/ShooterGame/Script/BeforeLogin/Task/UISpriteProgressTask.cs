/*
 * Animates a sprite's fill amount between two values over real-time seconds while an experience
 * sound plays, then sets the exact end value, stops the sound and calls the optional callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Tasks;
using Jalrinor.Cs;
using Caldafen.Gcm;
using System;

public class UISpriteProgressTask : AbsCoroutineTask {

	public float time;
	
	public UISprite us;
	public float from;
	public float to;
	public Action onFinish;
	
	public UISpriteProgressTask(UISprite us, float from, float to, float time = 2,Action onFinish = null){
		
		this.us = us;
		this.from = from;
		this.to = to;
		this.time = time;
		this.onFinish = onFinish;
	}
	
	public override IEnumerator OnProccess() {
		SingletonScript<ShooterSoundManager>.Instance.PlayEffect( "fx_xp", false);
		// With no sprite the sound still starts and stops in the same frame, and the callback
		// still runs.
		if(us != null){
			us.fillAmount = from;
			float previous = Time.realtimeSinceStartup;
			float delta = 0;
			while(delta < time){
				us.fillAmount = Mathf.Lerp(from, to, delta / time);
				delta = Time.realtimeSinceStartup - previous;
				yield return null;
			}
			us.fillAmount = to;
		}
		SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_xp");
		if(onFinish != null){
			onFinish();
		}
	}
}
