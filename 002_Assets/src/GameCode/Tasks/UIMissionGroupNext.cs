/// <summary>
/// 关卡选择: 下一章或上一章.
/// </summary>
public class UIMissionGroupNext : AbsShooterNormalTask
{
	/// <summary>
	/// true moves the chapter adapter forward; false moves it back.
	/// </summary>
	bool next;

	public UIMissionGroupNext(bool next)
	{
		this.next = next;
	}

	public override void OnProccess()
	{
		// The adapter sits on the "_UI" object in goPool.
		MissionGroupAdapter adapter = goPool.FindComponent<MissionGroupAdapter>("_UI");
		if (next)
		{
			adapter.Next();
		}
		else
		{
			adapter.Last();
		}
	}
}
