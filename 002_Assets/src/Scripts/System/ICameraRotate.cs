using UnityEngine;
/// <summary>
/// 摄像机偏移
/// </summary>
public interface ICameraRotate
{
    /// <summary>
    /// 摄像机偏移
    /// </summary>
    /// <param name="offset"></param>
    /// <param name="t"></param>
    void Rotate(Vector3 offset, float t);
}
