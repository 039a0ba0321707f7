/*
 * Counts a label's number from one integer to another over the given real-time seconds, formatting
 * each frame's value, then shows the final text and calls the optional callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Tasks;
using Jalrinor.Cs;
using Caldafen.Gcm;
using System;

public class UILabelRandomTask : AbsCoroutineTask {
	
	public float time;
	
	public UILabel uiLabel;
	public int from;
	public int to;
	public string finalStr;
	public string format;
	public Action onFinish;
	
	public UILabelRandomTask(UILabel uiLabel,int from, int to, string finalStr, string format,float time = 2,Action onFinish = null){
		
		this.uiLabel = uiLabel;
		this.from = from;
		this.to = to;
		this.finalStr = finalStr;
		this.format = format;
		this.time = time;
		this.onFinish = onFinish;
	}
	
	public override IEnumerator OnProccess() {
		if(uiLabel != null){
			uiLabel.text = from.ToString();
			float previous = Time.realtimeSinceStartup;
			float delta = 0;
			while(delta < time){
				// The value is cut to int: from 0 to 100 over 2 seconds, at 0.75 s Lerp gives 37.5
				// and the label shows 37.
				uiLabel.text = string.Format(format, (int)Mathf.Lerp(from, to, delta / time));
				delta = Time.realtimeSinceStartup - previous;
				yield return null;
			}
			uiLabel.text = finalStr;
		}
		// Runs even when no label was given.
		if(onFinish != null){
			onFinish();
		}
	}
}
