/*
 * Spawns its prefab paths one per call in list order, registering with the spawn manager on Awake.
 */
using UnityEngine;
using System.Collections.Generic;
using Jalrinor.Cs;

public class OrderCombatantSpawn : AbsCombatantSpawn
{

	public List<string> prefabPaths = new List<string>();
	public int currentIndex = 0;
		
	public override void Awake(){base.Awake();
		SingletonScript<CombatantSpawnManager>.Instance.Register(this);
		ResetSpawn();
	}

	public override void ResetSpawn(){
		currentIndex = 0;
	}
	
	public override bool IsSpawnDone() {
		// An empty list counts as done at once, so Spawn then returns null.
		return prefabPaths.Count <= currentIndex;
	}
	
	public override GameObject Spawn() {
		if(!IsSpawnDone()){
			return Spawn(prefabPaths[currentIndex++]);
		}
		return null;
	}
}
