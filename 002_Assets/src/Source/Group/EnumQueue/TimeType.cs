using UnityEngine;
/// <summary>
/// 时间类型
/// </summary>
public enum TimeType
{
    /// <summary>
    /// 正常值
    /// </summary>
    Normal,
    /// <summary>
    /// 游戏时间
    /// </summary>
    Game,
    /// <summary>
    /// 真实时间
    /// </summary>
    Real,
}
