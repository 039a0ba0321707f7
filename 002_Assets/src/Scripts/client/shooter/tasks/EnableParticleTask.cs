/*
 * Switches on the emitters and renderers of the legacy particle system across the target's active
 * hierarchy.
 */
using UnityEngine;
using Jalrinor.Tasks;

/// <summary>
/// 打开物体(为空时取上一任务的物体)上的粒子.
/// </summary>
public class EnableParticleTask : AbsNormalTask
{
	GameObject go;

	public EnableParticleTask(GameObject go)
	{
		this.go = go;
	}

	public override void OnProccess()
	{
		// The constructor object wins; null falls back to the piped OBJECT, which must then exist.
		GameObject target = go != null ? go : TaskPipe.GetObject(values);
		foreach (ParticleEmitter emitter in target.GetComponentsInChildren<ParticleEmitter>())
		{
			emitter.emit = true;
		}
		foreach (ParticleRenderer particle in target.GetComponentsInChildren<ParticleRenderer>())
		{
			particle.enabled = true;
		}
	}
}
