/// <summary>
/// 关卡类型(MissionInfo.type).
/// </summary>
public enum MissionType
{
	Safety = 1,
	Hard = 2,
	Old = 3,
	Highest = 4,
	/// <summary>
	/// GameManager.Lose compares missionInfo.type with 5 to pick STATE_PVP_LOSE.
	/// </summary>
	PVP = 5,
	Event = 6,
	Training = 7,
}
