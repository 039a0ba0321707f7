/*
 * Shows or hides an enemy's load indicator; when shown, it counts the given time down each frame
 * and updates the text and the fill bar until time drops below zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Cs;

public class UIEnemyLoadTask : AbsShooterCoroutineTask {
	
	EnemyTag enemyTag;
	float time = 0f;
	bool show = true;
	
	public UIEnemyLoadTask(EnemyTag enemyTag, bool show, float time = 0f){
		this.enemyTag = enemyTag;
		this.show = show;
		this.time = time;
	}
	
	public override IEnumerator OnProccess() {
		if(show){
			if(enemyTag.uiPanel != null){
				enemyTag.uiPanel.enabled = true;
			}
			enemyTag.loadBg.enabled = true;
			enemyTag.loadProgress.enabled = true;
			enemyTag.loadTime.enabled = true;
			enemyTag.yOffset = 0.15f;
			float maxTime = time;
			while(time >= 0){
				time -= SingletonScript<GameManager>.Instance.DeltaTime;
				enemyTag.loadTime.text = time.ToString("0.0");
				// Fill rises from 0 to 1: with time 4, after 1 second of deltas the fill is
				// (4-3)/4 = 0.25.
				enemyTag.loadProgress.fillAmount = (maxTime - time) / maxTime;
				yield return null;
			}
		}else{
			if(enemyTag.uiPanel != null){
				enemyTag.uiPanel.enabled = false;
			}
			enemyTag.loadBg.enabled = false;
			enemyTag.loadProgress.enabled = false;
			enemyTag.loadTime.enabled = false;
			enemyTag.SetUI(false);
			enemyTag.enabledTime = 0;
		}
	}
}
