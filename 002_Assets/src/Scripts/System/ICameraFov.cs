using UnityEngine;
/// <summary>
/// 视距
/// </summary>
public interface ICameraFov
{
    /// <summary>
    /// 改变视距
    /// </summary>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <param name="time"></param>
    void LerpFov(float from, float to, float time);
}
