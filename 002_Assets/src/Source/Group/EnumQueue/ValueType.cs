/// <summary>
/// 数值类型
/// </summary>
public enum ValueType
{
    /// <summary>
    /// 数值
    /// </summary>
    Value = 0,
    /// <summary>
    /// 百分比
    /// </summary>
    Percent = 1,
}
