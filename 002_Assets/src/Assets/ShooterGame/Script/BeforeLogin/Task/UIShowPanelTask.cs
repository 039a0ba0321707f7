/// <summary>
/// 显示或隐藏一组界面(UIPanel).
/// </summary>
public class UIShowPanelTask : AbsShooterNormalTask
{
	string name;
	bool show;

	public UIShowPanelTask(string name, bool show)
	{
		this.name = name;
		this.show = show;
	}

	public override void OnProccess()
	{
		// Toggles only the panel's enabled flag and leaves its GameObject active state untouched.
		goPool.FindComponent<UIPanel>(name).enabled = show;
	}
}

/// <summary>
/// 狙击镜界面.
/// </summary>
public class UIShowSniperUITask : UIShowPanelTask
{
	/// <summary>
	/// These subclasses only fix the panel name and pass the show flag through unchanged.
	/// </summary>
	public UIShowSniperUITask(bool show) : base("sniper_01panel", show)
	{
	}
}

/// <summary>
/// 掩体后(未瞄准)界面.
/// </summary>
public class UIShowIdleUITask : UIShowPanelTask
{
	public UIShowIdleUITask(bool show) : base("idle_01panel", show)
	{
	}
}

/// <summary>
/// 瞄准界面.
/// </summary>
public class UIShowAimUITask : UIShowPanelTask
{
	public UIShowAimUITask(bool show) : base("aim_01panel", show)
	{
	}
}
