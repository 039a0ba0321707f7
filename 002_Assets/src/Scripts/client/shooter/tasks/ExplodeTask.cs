/*
 * Sends an Explode message from source to each hit gathered earlier under HITS_IN_SPHERE, with the
 * blast point attached; an empty or missing hit list sends nothing.
 */
using UnityEngine;
using Jalrinor.Tasks;
using Jalrinor.Shooter.Messages;

/// <summary>
/// 通知球内的物体(HITS_IN_SPHERE, 半径radius已由其决定)爆炸, 消息带爆炸中心(pipe时取上一任务的位置).
/// </summary>
public class ExplodeTask : AbsNormalTask
{
	AbsItem source;
	Vector3 center;
	bool pipe;

	public ExplodeTask(AbsItem source, Vector3 center, float radius, bool pipe)
	{
		this.source = source;
		this.center = center;
		this.pipe = pipe;
	}

	public override void OnProccess()
	{
		Vector3 position = pipe ? TaskPipe.GetPosition(values, center) : center;
		foreach (AbsItem item in TaskPipe.GetHits(values))
		{
			// Skips null entries.
			if (item != null)
			{
				item.Handle(source, MessageType.Explode, position);
			}
		}
	}
}
