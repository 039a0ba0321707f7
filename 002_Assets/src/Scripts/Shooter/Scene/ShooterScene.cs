/// <summary>
/// 安装包自带的场景名.
/// </summary>
public enum ShooterScene
{
	/// <summary>
	/// Each name must match a scene built into the package.
	/// </summary>
	ShooterLoading,
	ShooterMain,
	ShooterPlaying,
	ShooterLoadingMission
}
