/*
 * Keeps a list of registered spawn points without duplicates and routes spawn requests to a random
 * one or to one found by name; the reset and done checks go out to every registered spawn.
 */
using UnityEngine;
using System.Collections.Generic;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Tasks;
using Jalrinor.Tutorials;
using Caldafen.Gcm;

public class CombatantSpawnManager : SingletonScript<CombatantSpawnManager>, ICombatantSpwan{

	public List<AbsCombatantSpawn> spawns = new List<AbsCombatantSpawn>();
	
	public void Register(AbsCombatantSpawn spawn){
		if(!spawns.Contains(spawn)){
			spawns.Add(spawn);
		}
	}
	
	public void Unregister(AbsCombatantSpawn spawn){
		if(spawns.Contains(spawn)){
			spawns.Remove(spawn);
		}
	}
	
	public AbsCombatantSpawn FindOne(){
		// Subtracting 0.01 keeps the float result below Count, so the cast never reaches Count:
		// with 3 spawns the range is 0 to 2.99, giving 0, 1 or 2.
		int index = (int)Random.Range(0,spawns.Count-0.01f);
		return spawns[index];
	}

	public AbsCombatantSpawn Find(string spawnName){
		for(int i = 0; i < spawns.Count; i++){
			if(spawns[i].spawnName.Equals(spawnName)){
				return spawns[i];
			}
		}
		return null;
	}
	
	public virtual void ResetSpawn(){
		for(int i = 0; i < spawns.Count; i++){
			spawns[i].ResetSpawn();
		}
	}
	
	public virtual bool IsSpawnDone(){
		bool done = true;
		for(int i = 0; i < spawns.Count; i++){
			// With no spawns registered, this reports done.
			done = done && spawns[i].IsSpawnDone();
		}
		return done;
	}
	
	public virtual GameObject Spawn(){
		return FindOne().Spawn();
	}
	
	public virtual GameObject Spawn(string path){
		return FindOne().Spawn(path);
	}

	public GameObject Spawn(string spawnName, string path){
		AbsCombatantSpawn combatantSpawn = Find(spawnName);
		if(combatantSpawn != null){
			return combatantSpawn.Spawn(path);	
		}
		return null;
	}
}
