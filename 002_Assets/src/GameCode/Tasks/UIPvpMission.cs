/// <summary>
/// PVP结束, 回主菜单PVP界面.
/// </summary>
public class UIPvpMission : AbsUIMissionTask
{
	public override void OnProccess()
	{
		BackToMain("STATE_PVP");
	}
}
