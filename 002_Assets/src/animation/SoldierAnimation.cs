/// <summary>
/// 士兵动画.
/// </summary>
public class SoldierAnimation : CombatantAnimation
{
}
