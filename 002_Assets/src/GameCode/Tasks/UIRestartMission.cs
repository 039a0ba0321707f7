/// <summary>
/// 重玩当前关卡.
/// </summary>
public class UIRestartMission : UIStartMission
{
	/// <summary>
	/// Reads the mission from the playing parameters when the task is constructed.
	/// </summary>
	public UIRestartMission()
		: base(ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying").missionInfo)
	{
	}
}
