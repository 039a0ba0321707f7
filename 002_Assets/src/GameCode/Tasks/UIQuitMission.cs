/// <summary>
/// 退出关卡, 回主菜单该关的准备界面.
/// </summary>
public class UIQuitMission : AbsUIMissionTask
{
	public override void OnProccess()
	{
		BackToMain("STATE_READY", PlayingParam.missionInfo);
	}
}
