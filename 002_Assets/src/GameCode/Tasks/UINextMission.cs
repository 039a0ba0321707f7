/*
 * Moves on to the next campaign mission when it is in the same chapter or the total stars reach
 * its star_limit. It unlocks and saves that mission, records it in GameContext and the playing
 * parameters, and opens its ready state; otherwise it returns to the level state.
 */
using Jalrinor.Excel;

/// <summary>
/// 下一关: 同章或星数够时解锁, 回主菜单它的准备界面; 没有可玩的下一关时回关卡选择.
/// </summary>
public class UINextMission : AbsUIMissionTask
{
	public override void OnProccess()
	{
		PlayingSceneParam param = PlayingParam;
		MissionInfo info = param.missionInfo;
		MissionInfo next = ShooterData.Instance.GetNextMissionInfo(info.ID);
		if (next != null && (info.mission_group == next.mission_group || next.star_limit <= ShooterData.Instance.GetMissionStarCount()))
		{
			if (next.is_locked)
			{
				next.is_locked = false;
				ShooterData.Instance.Update(next);
			}
			GameContext.Instance.tmp_current_mission = next.ID;
			param.missionInfo = next;
			BackToMain("STATE_READY", next);
		}
		else
		{
			BackToMain("STATE_LEVEL", info);
		}
	}
}
