/// <summary>
/// Task that asks the player to reload its current weapon.
/// </summary>
public class PlayerReloadTask : AbsPlayerTask
{
	public override void OnProccess()
	{
		Player.Reload(Player.CurrentWeapon());
	}
}
