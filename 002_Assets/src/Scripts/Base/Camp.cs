/// <summary>
/// 阵营
/// </summary>
public enum Camp
{
    None = -1,
    Camp0 = 0,
    Camp1 = 1,
    Camp2 = 2,
}
