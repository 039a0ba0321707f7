/*
 * Swaps the two equipped weapon IDs in GameContext, then resets every WeaponAdapter on the "_UI"
 * object so the display follows the new order.
 */
using UnityEngine;

/// <summary>
/// 交换主副武器(开局先拿主武器), 刷新武器显示.
/// </summary>
public class UIWeaponSwap : AbsShooterNormalTask
{
	public override void OnProccess()
	{
		string weapon1 = GameContext.Instance.player_weapon1;
		GameContext.Instance.player_weapon1 = GameContext.Instance.player_weapon2;
		GameContext.Instance.player_weapon2 = weapon1;
		foreach (WeaponAdapter adapter in goPool.Find("_UI").GetComponents<WeaponAdapter>())
		{
			adapter.Reset();
		}
	}
}
