using UnityEngine;
using System.Collections;
/// <summary>
/// 战斗者
/// </summary>
public interface ICombatant
{

    /// <summary>
    /// 攻击
    /// </summary>
    /// <returns></returns>
    IEnumerator AttackC();
    /// <summary>
    ///  初始化
    /// </summary>
    /// <returns></returns>
    IEnumerator Init();
    /// <summary>
    /// 死亡
    /// </summary>
    /// <param name="messageParams"></param>
    /// <returns></returns>
    IEnumerator DieC(params object[] messageParams);
}
