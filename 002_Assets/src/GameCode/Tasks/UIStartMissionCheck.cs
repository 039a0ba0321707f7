/*
 * Runs its checks in order and stops at the first that fails. First the energy count is compared
 * with the cost, which is zero when energy is free. Then each equipped weapon's power is compared
 * with 70% of the mission's requirement for that weapon's type. Only when both checks pass does it
 * submit UIStartMission.
 */
using Jalrinor.Excel;

/// <summary>
/// 开始关卡前检查: 精力不够去买精力; 武器战力不到要求的七成先去升级; 否则开始.
/// </summary>
public class UIStartMissionCheck : AbsShooterNormalTask
{
	PlayingSceneParam param;

	public UIStartMissionCheck(PlayingSceneParam param)
	{
		this.param = param;
	}

	public override void OnProccess()
	{
		MissionInfo missionInfo = param.missionInfo;
		int cost = GameContext.Instance.tmp_energy_free ? 0 : missionInfo.energy_cost;
		if (ShooterData.Instance.GetEnergyInfo().count < cost)
		{
			ChangeState("STATE_ENERGY");
			return;
		}
		// Type 5 missions skip the weapon check; otherwise weapon 1 is checked before weapon 2,
		// and the first weak one is reported.
		WeaponInfo weak = missionInfo.type == 5 ? null
			: Weak(ShooterData.Instance.Weapon1(), missionInfo) ?? Weak(ShooterData.Instance.Weapon2(), missionInfo);
		if (weak != null)
		{
			ChangeState("STATE_NEEDUPGRADE", new TipsDialog.Message(weak.icon_id, "Need Upgrade",
				"Your weapon is too weak for this mission.\nUpgrade it first!", "UPGRADE", delegate
				{
					// Closes the tip before opening the weapon page for the weak weapon.
					BackState();
					ChangeState("STATE_WEAPON", weak);
				}, delegate
				{
					BackState();
				}));
			return;
		}
		Submit(new UIStartMission(missionInfo));
	}

	private static WeaponInfo Weak(WeaponInfo weaponInfo, MissionInfo missionInfo)
	{
		// Type 1 weapons use machine_gun_power and all others sniper_power; a requirement of 1000
		// makes any power below 700 weak.
		int power = weaponInfo.type == 1 ? missionInfo.machine_gun_power : missionInfo.sniper_power;
		return weaponInfo.power < power * 0.7f ? weaponInfo : null;
	}
}
