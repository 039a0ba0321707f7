/*
 * Maps the fire button onto player state. A carrier's Attacking follows the button, and a press
 * enters Attack. For other players a press sets Attacking and enters Aim. A release clears
 * Attacking, after first firing when a type 2 weapon is aiming.
 */
using System.Collections;
using Jalrinor.Cs;

/// <summary>
/// 开火键: 载具按下开火松开停火; 战士按下瞄准(机枪瞄准后连射), 松开停火, 狙击枪松开时开一枪.
/// </summary>
public class PlayerAttackTask : AbsShooterCoroutineTask
{
	bool start;

	public PlayerAttackTask(bool start)
	{
		this.start = start;
	}

	public override IEnumerator OnProccess()
	{
		IInputController input = SingletonScript<GameManager>.Instance.inputController;
		AbsCombatantController player = (AbsCombatantController)input;
		if (player is InputCarrierController)
		{
			input.Attacking = start;
			if (start)
			{
				player.ChangeState(CombatantStateType.Attack);
			}
		}
		else if (start)
		{
			input.Attacking = true;
			player.ChangeState(CombatantStateType.Aim);
		}
		else if (player.CurrentWeapon().GetWeaponInfo().type == 2 && player.CurrentEnum == CombatantStateType.Aim)
		{
			player.ChangeState(CombatantStateType.Attack);
			// This waits while the behaviour tree runs and Attack is queued but not yet current,
			// so Attacking stays true until the shot begins.
			while (player.behaviorTree.started && player.NextEnum == CombatantStateType.Attack
				&& player.CurrentEnum != CombatantStateType.Attack)
			{
				yield return null;
			}
			input.Attacking = false;
		}
		else
		{
			input.Attacking = false;
		}
	}
}
