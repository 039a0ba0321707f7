/*
 * Base for coroutine tasks that caches the shared game object pool in its constructor.
 */
using UnityEngine;
using Jalrinor.Tasks;
using Jalrinor.Cs;
using Caldafen.Gcm;

public abstract class AbsShooterCoroutineTask:AbsCoroutineTask
{
	public GameObjectPool goPool;
	
	public AbsShooterCoroutineTask():base(){
		goPool = GameObjectPool.Instance;
	}
}
