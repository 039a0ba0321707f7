using UnityEngine;
using Yx.Cs;
/// <summary>
/// 相机动作
/// </summary>
public interface ICameraAction
{
    /// <summary>
    /// 刷新
    /// </summary>
    void Refresh();

    /// <summary>
    /// 进入
    /// </summary>
    /// <param name="lastAction"></param>
    /// <param name="messages"></param>
    void Enter(ICameraAction lastAction, params object[] messages);

    /// <summary>
    /// 离开
    /// </summary>
    /// <param name="nextAction"></param>
    void Exit(ICameraAction nextAction, params object[] messages);
}
