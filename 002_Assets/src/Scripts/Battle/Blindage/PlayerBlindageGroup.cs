using UnityEngine;

/// <summary>
/// 玩家的掩体组, playerStart为玩家出生点.
/// </summary>
public class PlayerBlindageGroup : AbsSingletonBlindageGroup<PlayerBlindageGroup>
{
	public Transform playerStart;
}
