/*
 * Pools and plays visual effects. Each EffectType is matched by name to a GameObjectRecycle whose
 * origGo has the same name. An effect is retained from that pool, placed, activated, then released
 * after a delay through Handler.Instance.HandleDelay. currentEffectCount tracks live effects, and
 * the spawning overloads refuse new ones once it exceeds maxEffectCount, so each counted spawn
 * needs exactly one decrement. Bullet trajectories are released by their own destroy event or by a
 * delayed callback, whichever comes first. Awake hides the children and starts a coroutine that
 * warms up chosen pools across frames.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Jalrinor.Cs;
using Dev;

public class EffectsManager : SingletonScript<EffectsManager>
{
	/// <summary>
	/// Member names must equal the names of the pooled prototype objects, because FindEffect
	/// compares ToString() with origGo.name; a mismatch makes the lookup return null and the effect
	/// is skipped.
	/// </summary>
	public enum EffectType
	{
		WFXMR_BImpactDirt,
		WFXMR_MFSprRIFLE1,
		WFXM_BImpactSoftBodyHole,
		WFXM_BImpactMetalHoleLit,
		WFXM_ExplosiveSmokeGroundSmall,
		Trajectory, 
		BulletTrajectory_Black,
		BulletTrajectory_Blue,
		BulletTrajectory_Green,
		BulletTrajectory_Orange,
		BulletTrajectory_Purple,
		BulletTrajectory_Red,
		BulletTrajectory_White,
		BulletTrajectory_Yellow,
		FX_Addblood_01,
		FX_Explosion_01,
		FX_Bloodshot_01,
		Fire,
		Wall_ExplosionSmall,
		Bullet,
		TestBulletTime,
	}
	public Transform selfTransform;
	
	public int currentEffectCount = 0;
	/// <summary>
	/// The checks use "greater than", so with the default 30 an effect still spawns at count 30 and
	/// up to 31 can be live at once.
	/// </summary>
	public int maxEffectCount = 30;
	
	/// <summary>
	/// Searched in order by FindEffect; the first entry whose prototype name matches wins, so a
	/// duplicate name hides later entries.
	/// </summary>
	public List<GameObjectRecycle> goRecycles;
	// Use this for initialization
	public override void Awake ()
	{
		base.Awake ();
		selfTransform = transform;
		// Hides every direct child and its descendants at startup.
		for(int i = 0; i < selfTransform.GetChildCount(); i++)
		{
			selfTransform.GetChild(i).gameObject.SetActiveRecursively(false);
		}
		StartCoroutine(WarmUpC());
	}
	
	public IEnumerator WarmUpC()
	{
		// Three frames are yielded between warm-ups, so the pools are prepared one at a time over
		// several frames; types with no matching pool are skipped by WarmUp.
		WarmUp(EffectType.BulletTrajectory_Black); yield return null; yield return null; yield return null;
		WarmUp(EffectType.BulletTrajectory_Blue); yield return null; yield return null; yield return null;
		WarmUp(EffectType.BulletTrajectory_Green); yield return null; yield return null; yield return null;
		WarmUp(EffectType.BulletTrajectory_Orange); yield return null; yield return null; yield return null;
		WarmUp(EffectType.BulletTrajectory_Purple); yield return null; yield return null; yield return null;
		WarmUp(EffectType.BulletTrajectory_Red); yield return null; yield return null; yield return null;
		WarmUp(EffectType.BulletTrajectory_White); yield return null; yield return null; yield return null;
		WarmUp(EffectType.BulletTrajectory_Yellow); yield return null; yield return null; yield return null;
		WarmUp(EffectType.Fire); yield return null; yield return null; yield return null;
		WarmUp(EffectType.FX_Bloodshot_01); yield return null; yield return null; yield return null;
		WarmUp(EffectType.WFXM_BImpactMetalHoleLit); yield return null; yield return null; yield return null;
		WarmUp(EffectType.WFXM_BImpactSoftBodyHole); yield return null; yield return null; yield return null;
		WarmUp(EffectType.WFXMR_BImpactDirt); yield return null; yield return null; yield return null;
	}
	
	public void WarmUp(EffectType effectType)
	{
		GameObjectRecycle recycle = FindEffect(effectType);
		
		if(recycle != null)
		{
			recycle.WarmUp();
		}
	}
	
	/// <summary>
	/// Returns the largest local z velocity among the prototype's ParticleEmitters, never below
	/// 100. For example, emitters at 80 and 140 give 140, and no pool or no emitters gives 100. The
	/// prototype is activated briefly so GetComponentsInChildren finds its emitters, then hidden
	/// again.
	/// </summary>
	public float EffectSpeed(EffectType effectType)
	{
		float speed = 100f;
		GameObjectRecycle recycle = FindEffect(effectType);
		
		if(recycle != null && recycle.origGo != null)
		{
			recycle.origGo.SetActiveRecursively(true);
			ParticleEmitter[] emitters = recycle.origGo.GetComponentsInChildren<ParticleEmitter>();
			for(int i = 0; i < emitters.Length; i++)
			{
				speed = Mathf.Max(speed, emitters[i].localVelocity.z);
			}
			recycle.origGo.SetActiveRecursively(false);
		}
		
		return speed;
	}
	
	public void BulletTrajectory(AbsItem source, Vector3 target, Transform parentTrans, EffectType effectType)
	{
		GameObjectRecycle.GoRecycleItem recycleItem = null;
		try {
			// Requests over the cap are dropped silently.
			if(currentEffectCount > maxEffectCount)
			{
				return;
			}
			
			recycleItem = SpawnEffect(effectType);
			if(recycleItem != null && recycleItem.go != null)
			{
				currentEffectCount++;
				BulletTrajectory bt = recycleItem.go.GetComponent<BulletTrajectory>();
				if(bt != null)
				{
					
					// Placed at parentTrans's origin and aimed at target, using the camera
					// rotation applied to -z as the up hint. Its origin is then moved to
					// headTran's current position, and it is reparented under this manager so
					// later motion of parentTrans does not carry it.
					recycleItem.go.transform.parent = parentTrans;
					recycleItem.go.transform.localPosition = Vector3.zero;
					recycleItem.go.transform.LookAt(target, Camera.mainCamera.transform.rotation * new Vector3(0,0,-1));
					recycleItem.go.transform.position = bt.headTran.position;
					recycleItem.go.transform.parent = selfTransform;
					recycleItem.go.SetActiveRecursively(true);
					bt.source = source;
					// The end point is pulled back along the object's own facing by half of
					// bt.length; for example, a length of 4 stops the trajectory 2 units short of
					// target.
					bt.target = target + recycleItem.go.transform.rotation * new Vector3(0, 0, -bt.length / 2);
					bt.velocity = new Vector3(0, 0, 50);
					
					bt.isStarted = true;
					
					// Shared by the destroy handler and the delayed fallback, so whichever runs
					// first releases the item and decrements the count, and the other does
					// nothing.
					bool released = false;
					bt.onBulletTrajectoryDestroy += (go)=>{if(released)return;
						if(recycleItem != null)
						{
							recycleItem.Release();
						}
						currentEffectCount--;
						released = true;
					};
					
					// Fallback release after a delay of 10 in case the trajectory never raises its
					// destroy event; it also stops the trajectory.
					Handler.Instance.HandleDelay((message)=>{
						if(recycleItem != null && !released)
						{
							bt.isStarted = false;released = true;
							recycleItem.Release();
							currentEffectCount--;
						}
					}, 10);
				}
			}
		} catch(Exception e){
			// A non-null recycleItem.go means the count was already incremented, so releasing here
			// also undoes that increment.
			Debug.LogException(e);
			if(recycleItem != null && recycleItem.go != null)
			{
				recycleItem.Release();
				currentEffectCount--;
			}
		}
	}
	
	public void Effect(Vector3 position, EffectType effectType, float time)
	{
		Effect(position, selfTransform.rotation, selfTransform, effectType, time);
	}

	public void Effect(Vector3 position, Quaternion rotation, EffectType effectType, float time)
	{
		Effect (position, rotation, selfTransform, effectType, time);
	}
	
	/// <summary>
	/// Core placement overload; the shorter ones fill in the manager's rotation or transform. It
	/// turns on every child ParticleEmitter, and after time it releases the item, stops emission
	/// and decrements the count. Any exception is swallowed.
	/// </summary>
	public void Effect(Vector3 position, Quaternion rotation, Transform parentTrans, EffectType effectType, float time)
	{
		try {
			if(currentEffectCount > maxEffectCount)
			{
				return;
			}
			
			GameObjectRecycle.GoRecycleItem recycleItem = SpawnEffect(effectType);
			if(recycleItem != null && recycleItem.go != null)
			{
				GameObject go = recycleItem.go;
				currentEffectCount++;
				go.transform.parent = parentTrans;
				go.transform.position = position;
				go.transform.rotation = rotation;
				go.SetActiveRecursively(true);
				ParticleEmitter[] emitters = go.GetComponentsInChildren<ParticleEmitter>();
				for(int i = 0; i < emitters.Length; i++)
				{
					emitters[i].emit = true;
				}
				Handler.Instance.HandleDelay((message)=>{
					if(recycleItem != null)
					{
						recycleItem.Release();
						for(int i = 0; i < emitters.Length; i++)
						{
							emitters[i].emit = false;
						}
					}
					currentEffectCount--;
				}, time);
			}
		} catch(Exception){}
	}
	
	public void Effect(Vector3 position, Vector3 normal, EffectType effectType, float time)
	{
		Effect(position, normal, selfTransform, effectType, time);
	}
	
	/// <summary>
	/// Same as the rotation overload, except that the effect's forward axis is turned onto normal;
	/// for example, a normal of (0,1,0) makes it face straight up.
	/// </summary>
	public void Effect(Vector3 position, Vector3 normal, Transform parentTrans, EffectType effectType, float time)
	{
		try {
			if(currentEffectCount > maxEffectCount)
			{
				return;
			}
			
			GameObjectRecycle.GoRecycleItem recycleItem = SpawnEffect(effectType);
			if(recycleItem != null && recycleItem.go != null)
			{
				GameObject go = recycleItem.go;
				currentEffectCount++;
				go.transform.parent = parentTrans;
				go.transform.position = position;
				go.transform.rotation = Quaternion.FromToRotation(Vector3.forward, normal);
				go.SetActiveRecursively(true);
				ParticleEmitter[] emitters = go.GetComponentsInChildren<ParticleEmitter>();
				for(int i = 0; i < emitters.Length; i++)
				{
					emitters[i].emit = true;
				}
				Handler.Instance.HandleDelay((message)=>{
					if(recycleItem != null)
					{
						recycleItem.Release();
						for(int i = 0; i < emitters.Length; i++)
						{
							emitters[i].emit = false;
						}
					}
					currentEffectCount--;
				}, time);
			}
		} catch(Exception){}
	}
	
	/// <summary>
	/// Returns a pooled object from Retain, or null when no pool matches; it does not touch
	/// currentEffectCount, so callers do the counting.
	/// </summary>
	public GameObjectRecycle.GoRecycleItem SpawnEffect(EffectType effectType)
	{
		GameObjectRecycle recycle = FindEffect(effectType);
		
		if(recycle != null)
		{
			return recycle.Retain();
		}
		return null;
	}
	
	/// <summary>
	/// Linear scan comparing names; returns null when goRecycles is null or nothing matches, and
	/// skips entries whose pool or prototype is null.
	/// </summary>
	public GameObjectRecycle FindEffect(EffectType effectType)
	{
		string effectTypeString = effectType.ToString();
		if(goRecycles != null)
		{
			for(int i = 0; i < goRecycles.Count; i++)
			{
				GameObjectRecycle recycle = goRecycles[i];
				if(recycle != null && recycle.origGo != null && effectTypeString.Equals(recycle.origGo.name))
				{
					return recycle;
				}
			}
		}
		
		return null;
	}
}
