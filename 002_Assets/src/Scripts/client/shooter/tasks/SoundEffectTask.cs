/*
 * Plays the named sound at a fixed point, or, in pipe mode, at the position TaskPipe resolves,
 * with the given position as the fallback.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Tasks;

/// <summary>
/// 在位置(pipe时取上一任务的位置)播放音效.
/// </summary>
public class SoundEffectTask : AbsNormalTask
{
	string name;
	Vector3 position;
	bool pipe;

	public SoundEffectTask(string name, Vector3 position, bool pipe = false)
	{
		this.name = name;
		this.position = position;
		this.pipe = pipe;
	}

	public override void OnProccess()
	{
		SingletonScript<ShooterSoundManager>.Instance.PlayEffect(name, pipe ? TaskPipe.GetPosition(values, position) : position);
	}
}
