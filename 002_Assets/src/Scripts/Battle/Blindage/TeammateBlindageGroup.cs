/// <summary>
/// 队友的掩体组.
/// </summary>
public class TeammateBlindageGroup : AbsSingletonBlindageGroup<TeammateBlindageGroup>
{
}
