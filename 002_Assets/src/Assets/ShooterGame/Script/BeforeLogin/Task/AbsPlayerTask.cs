/*
 * The base for tasks that drive the player. Player casts the GameManager's input controller and is
 * null when that controller is not an AbsCombatantController.
 */
using Jalrinor.Cs;

/// <summary>
/// 驱动玩家(GameManager.inputController)的任务.
/// </summary>
public abstract class AbsPlayerTask : AbsShooterNormalTask
{
	protected AbsCombatantController Player
	{
		get { return SingletonScript<GameManager>.Instance.inputController as AbsCombatantController; }
	}
}
