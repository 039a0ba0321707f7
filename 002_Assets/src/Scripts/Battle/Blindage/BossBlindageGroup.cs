/// <summary>
/// Boss的掩体组.
/// </summary>
public class BossBlindageGroup : AbsSingletonBlindageGroup<BossBlindageGroup>
{
}
