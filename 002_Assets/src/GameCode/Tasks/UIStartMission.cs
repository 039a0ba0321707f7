/*
 * Spends the mission's energy_cost unless tmp_energy_free is set, stores the mission in the
 * playing parameters, then loads its mission_scene through the mission loading scene.
 */
using Jalrinor.Cs;
using Jalrinor.Excel;

/// <summary>
/// 花费精力, 经关卡加载场景进入关卡.
/// </summary>
public class UIStartMission : AbsUIMissionTask
{
	MissionInfo missionInfo;

	public UIStartMission(MissionInfo missionInfo)
	{
		this.missionInfo = missionInfo;
	}

	public override void OnProccess()
	{
		if (!GameContext.Instance.tmp_energy_free)
		{
			SingletonScript<EnergyManager>.Instance.CostEnergy(missionInfo.energy_cost);
		}
		PlayingParam.missionInfo = missionInfo;
		Load("ShooterLoadingMission", missionInfo.mission_scene);
	}
}
