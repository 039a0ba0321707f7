using UnityEngine;
using Jalrinor.Excel;

public interface IAIInfo
{
    /// <summary>
    /// AI数据(来自Exce表)
    /// </summary>
    AIInfo Info { get; set; }
    /// <summary>
    /// 检查数据的有效性
    /// </summary>
    void Check();
}
