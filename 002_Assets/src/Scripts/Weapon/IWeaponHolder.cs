using UnityEngine;
using Jalrinor.Shooter.Messages;

/// <summary>
/// 武器持有者
/// </summary>
public interface IWeaponHolder
{
    /// <summary>
    /// 获取当前武器
    /// </summary>
    /// <returns></returns>
    IWeapon CurrentWeapon();
    /// <summary>
    /// 更换武器
    /// </summary>
    /// <param name="weapon"></param>
    void ChangeWeapon(IWeapon weapon);
    /// <summary>
    /// 后座
    /// </summary>
    /// <param name="weapon"></param>
    void Recoil(IWeapon weapon);
    /// <summary>
    /// 伤害
    /// </summary>
    /// <param name="weapon"></param>
    void Damage(IWeapon weapon);
    /// <summary>
    /// 装弹
    /// </summary>
    /// <param name="weapon"></param>
    void Reload(IWeapon weapon);

    /// <summary>
    /// 获取子弹位置
    /// </summary>
    /// <returns></returns>
    Vector3 GetAimPosition();

    bool IsShowFire();
    bool IsShowTrajectory();
}
