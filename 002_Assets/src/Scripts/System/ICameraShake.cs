using UnityEngine;
/// <summary>
/// 摄像机抖动
/// </summary>
public interface ICameraShake
{
    /// <summary>
    /// 振动
    /// </summary>
    /// <param name="value"></param>
    void Shake(float value);

    /// <summary>
    /// 后座
    /// </summary>
    /// <param name="value"></param>
    void Recoil(float value);
}
