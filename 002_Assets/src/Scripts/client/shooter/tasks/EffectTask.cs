/*
 * Plays one effect for time seconds at a fixed point, or, with pipe set, at the point TaskPipe
 * resolves from earlier tasks.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Tasks;

/// <summary>
/// 在位置(pipe时取上一任务的位置)播放特效time秒.
/// </summary>
public class EffectTask : AbsNormalTask
{
	EffectsManager.EffectType effectType;
	Vector3 position;
	float time;
	bool pipe;

	public EffectTask(EffectsManager.EffectType effectType, Vector3 position, float time, bool pipe = false)
	{
		this.effectType = effectType;
		this.position = position;
		this.time = time;
		this.pipe = pipe;
	}

	public override void OnProccess()
	{
		// In pipe mode the constructor position is only a fallback.
		SingletonScript<EffectsManager>.Instance.Effect(pipe ? TaskPipe.GetPosition(values, position) : position, effectType, time);
	}
}
