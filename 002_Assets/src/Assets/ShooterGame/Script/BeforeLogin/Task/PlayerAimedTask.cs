/*
 * Sets the crosshair widget found in goPool to red when constructed with true, otherwise to white.
 */
using UnityEngine;

/// <summary>
/// 准星瞄到敌人时变红.
/// </summary>
public class PlayerAimedTask : AbsShooterNormalTask
{
	bool isEnemy;

	public PlayerAimedTask(bool isEnemy)
	{
		this.isEnemy = isEnemy;
	}

	public override void OnProccess()
	{
		goPool.FindComponent<UIWidget>("crosshair").color = isEnemy ? Color.red : Color.white;
	}
}
