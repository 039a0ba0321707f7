/*
 * Shows a named widget and starts its colour tween for the given seconds, then turns both off;
 * errors from the lookups in either step are swallowed, so the wait still happens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIWarningTask : AbsShooterCoroutineTask
{
	public string uiName;
	public float time;
	
	public UIWarningTask(string uiName, float time){
		this.uiName = uiName;
		this.time = time;
	}
	
	public override IEnumerator OnProccess(){
		try{
			goPool.FindComponent<UIWidget>(uiName).enabled = true;
			goPool.FindComponent<TweenColor>(uiName).enabled = true;
			goPool.FindComponent<UIWidget>(uiName).enabled = true;
			goPool.FindComponent<TweenColor>(uiName).enabled = true;
		}catch(Exception e){}
		// The time argument sets how long the warning stays visible.
		yield return new WaitForSeconds(time);
		try{
			goPool.FindComponent<UIWidget>(uiName).enabled = false;
			goPool.FindComponent<TweenColor>(uiName).enabled = false;
		}catch(Exception e){}
	}
}
