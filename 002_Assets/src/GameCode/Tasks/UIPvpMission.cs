/// <summary>
/// PVP结束, 回主菜单: 对战结果经网络状态报给服务器, 回复后进PVP界面(显示服务器的新勋章, 积分与排名).
/// </summary>
public class UIPvpMission : AbsUIMissionTask
{
	public override void OnProccess()
	{
		System.Action<com.veltevia.gameserver.shooter.ShooterResponse> action = response => ChangeState("STATE_PVP");
		// The Fight request and the callback go to STATE_NET as messages; the callback switches to
		// STATE_PVP whatever the response holds.
		BackToMain("STATE_NET", ShooterClientPool.Instance.Fight(PlayingParam.enemyInfo.PublicId, GameContext.Instance.og_win), action);
	}
}
