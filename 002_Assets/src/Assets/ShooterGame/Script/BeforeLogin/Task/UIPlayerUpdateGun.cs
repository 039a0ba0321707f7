/// <summary>
/// 枪图标: 当前的和另一把.
/// </summary>
public class UIPlayerUpdateGun : AbsShooterNormalTask
{
	string icon;
	string otherIcon;

	public UIPlayerUpdateGun(string icon, string otherIcon)
	{
		this.icon = icon;
		this.otherIcon = otherIcon;
	}

	public override void OnProccess()
	{
		// The first slot gets the current gun's icon and the second slot gets the other gun's
		// icon, both set by sprite name.
		NGUIRes.SetIcon("war_01_gun2D_01", icon);
		NGUIRes.SetIcon("war_01_gun2D_02", otherIcon);
	}
}
