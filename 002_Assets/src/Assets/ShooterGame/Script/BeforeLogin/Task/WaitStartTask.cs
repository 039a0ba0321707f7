/*
 * Polls each frame until the game manager's current event is game start, then waits the given
 * seconds, ends the tutorial once and stops.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Tasks;
using Jalrinor.Cs;
using Caldafen.Gcm;
using Jalrinor.Tutorials;

public class WaitStartTask : AbsCoroutineTask {
	
	public AbsTutorial tutorial;
	public float time;
	
	public WaitStartTask(AbsTutorial tutorial,  float time){
		this.tutorial = tutorial;
		this.time = time;
	}
	
	public override IEnumerator OnProccess(){
		while(true){
			if(SingletonScript<GameManager>.Instance.currentEvent == GameEvent.GameEventType.GameStart){
				yield return new WaitForSeconds(time);
				tutorial.EndTutorial();
				break;
			}
			yield return null;
		}
	}
}
