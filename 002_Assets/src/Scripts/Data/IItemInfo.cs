/// <summary>
/// 物品信息
/// </summary>
public interface IItemInfo
{
    /// <summary>
    /// 物品Id
    /// </summary>
    string ItemId { get; }
    /// <summary>
    /// 数量
    /// </summary>
    int Count { get; }
}
