/*
 * Shows a named UI anchor and moves it each frame to track a game object's screen position, raised
 * by yOffset, then hides its sprite and alpha tween when tracking ends.
 */
using UnityEngine;  
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Tasks;

public class UIFollowTask : AbsCoroutineTask {
	
	string uiName;
	GameObject go;
	float yOffset = 0.07f;
	
	public UIFollowTask(string uiName, GameObject go, float yOffset){
		this.uiName = uiName;
		this.go = go;
		this.yOffset = yOffset;
	}
	
	public override IEnumerator OnProccess() {
		Camera cam = GameObjectPool.Instance.FindComponent<Camera>("PlayerCamera");
		UIAnchor uian = GameObjectPool.Instance.FindComponent<UIAnchor>(uiName);
		uian.enabled = true;
		uian.GetComponent<UISprite>().enabled = true;
		uian.GetComponent<TweenAlpha>().enabled = true;
		Transform trans = go.transform;
		// Runs once per frame until the anchor is disabled or destroyed or the target becomes
		// inactive or destroyed.
		while(uian != null && uian.enabled && go != null && go.active){
			Vector2 v = cam.WorldToScreenPoint(trans.position);
			// Pixel coordinates are divided by screen size into 0–1 fractions; x of 960 on a
			// 1920-wide screen gives 0.5.
			Vector2 pos = new Vector2(v.x / Screen.width, v.y / Screen.height);
			pos.y += yOffset;
			uian.relativeOffset = pos;
			
			yield return null;
		}
		if(uian != null){
			uian.GetComponent<UISprite>().enabled = false;
			uian.GetComponent<TweenAlpha>().enabled = false;
		}
	}
}
