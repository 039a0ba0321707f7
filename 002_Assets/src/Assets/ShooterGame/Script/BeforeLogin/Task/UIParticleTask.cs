/*
 * On high-spec systems only, clones a named particle object and places it by copying a source UI
 * anchor's container, offset and side, switches its loaded instance on after a frame end, and
 * destroys the clone after the given seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Tasks;

public class UIParticleTask : AbsCoroutineTask {
		
	UIAnchor sourceAnchor;
	
	string sourceName;
	string particleName;
	float time;
	
	public UIParticleTask(UIAnchor sourceAnchor, string particleName, float time){
		this.sourceAnchor = sourceAnchor;
		this.particleName = particleName;
		this.time = time;
	}
	
	public UIParticleTask(string sourceName, string particleName, float time){
		this.sourceName = sourceName;
		this.particleName = particleName;
		this.time = time;
		// This constructor looks the anchor up in the pool by name at construction time, not when
		// the task runs.
		this.sourceAnchor = GameObjectPool.Instance.FindComponent<UIAnchor>(sourceName);
	}
	
	public override IEnumerator OnProccess() {
		if(SysInfoManager.IsSysLevelHigh){
			GameObject particleOrg = GameObjectPool.Instance.Find(particleName);
			// The clone keeps the original's parent, position and rotation, so the original stays
			// untouched as a template.
			GameObject particle = Object.Instantiate(particleOrg) as GameObject;
			particle.transform.parent = particleOrg.transform.parent;
			particle.transform.position = particleOrg.transform.position;
			particle.transform.rotation = particleOrg.transform.rotation;
			UIAnchor uia = particle.GetComponent<UIAnchor>();
			uia.container = sourceAnchor.container;
			uia.relativeOffset = sourceAnchor.relativeOffset;
			uia.side = sourceAnchor.side;
			yield return new WaitForEndOfFrame();
			particle.GetComponent<GameObjectLoader>().instance.SetActiveRecursively(true);
			yield return new WaitForSeconds(time);
			Object.Destroy(particle);
		}
	}
}
