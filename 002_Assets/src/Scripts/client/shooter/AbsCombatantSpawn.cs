/*
 * Base class for spawn points. Each one registers with CombatantSpawnManager on Awake. Spawn(path)
 * instantiates a Resources prefab as a child placed at the spawn. The spawn tracks each combatant
 * in children until that combatant raises a Die event. Subclasses supply reset, the completion
 * check and the parameterless Spawn.
 */
using System.Collections.Generic;
using Jalrinor.Cs;
using UnityEngine;
using System;
using Jalrinor;
public abstract class AbsCombatantSpawn : AbsItem, ICombatantSpwan
{
	public string spawnName;
	public List<ICombatant> children = new List<ICombatant>();
	
	public List<AbsBlindageGroup> blindageGroups;
	
	protected AbsCombatantSpawn(){
		
	}
	
	public override void Awake()
	{
		base.Awake();
		SingletonScript<CombatantSpawnManager>.Instance.Register(this);
	}
	
	public abstract void ResetSpawn();
	
	public abstract bool IsSpawnDone();
	
	public virtual GameObject Spawn(string path){
		GameObject inst = Instantiate(Resources.Load(path)) as GameObject;
		inst.transform.parent = transform;
		inst.transform.position = transform.position;
		
		// The prefab's ICombatant component must derive from
		// AbsItemController<CombatantStateType>, or this cast throws.
		ICombatant controller = inst.GetComponent(typeof(ICombatant)) as ICombatant;
		((AbsItemController<CombatantStateType>)controller).onItemEvent += OnCombatantEvent;
		
		AddChild(controller);
		
		return inst;
	}
	
	public abstract GameObject Spawn();
	
	public virtual void AddChild(ICombatant combatant){
		// Adding a combatant that is already listed is ignored, so it never appears twice.
		if(!children.Contains(combatant)){
			children.Add(combatant);
		}
	}
	
	public virtual void RemoveChild(ICombatant combatant){
		if(children.Contains(combatant)){
			children.Remove(combatant);
		}
	}
	
	public virtual void OnCombatantEvent(AbsItemController<CombatantStateType> combatant, CombatantStateType itemStateType){
		switch(itemStateType){
			// Only Die is handled; every other state leaves children unchanged.
			case CombatantStateType.Die:
				RemoveChild((ICombatant)combatant);
				break;
		}
	}
}
