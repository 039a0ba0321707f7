/*
 * A spawn with no behaviour: reset does nothing, it never reports done, and Spawn() returns null.
 */
using UnityEngine;
using Jalrinor.Tasks;
using Jalrinor.Cs;

public class CombatantSpawn : AbsCombatantSpawn
{
	
	public CombatantSpawn(){
	}
	
	public override void ResetSpawn(){
	}
	
	public override bool IsSpawnDone(){
		return false;
	}
	
	public override GameObject Spawn(){
		return null;
	}
}
