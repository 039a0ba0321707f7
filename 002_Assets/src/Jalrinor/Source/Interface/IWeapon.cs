using System.Collections;
using Jalrinor.Excel;
using Jalrinor.Shooter.Messages;

/// <summary>
/// 武器
/// </summary>
public interface IWeapon
{
    /// <summary>
    /// 武器信息
    /// </summary>
    WeaponInfo GetWeaponInfo();
    /// <summary>
    /// 设置武器信息
    /// </summary>
    /// <param name="weaponInfo"></param>
    void SetWeaponInfo(WeaponInfo weaponInfo);
    /// <summary>
    /// 攻击
    /// </summary>
    /// <param name="holder"></param>
    void Fire(IWeaponHolder holder);
    /// <summary>
    /// 后座
    /// </summary>
    /// <param name="holder"></param>
    void Recoil(IWeaponHolder holder);
    /// <summary>
    /// 伤害
    /// </summary>
    /// <param name="holder"></param>
    void Damage(IWeaponHolder holder);
    /// <summary>
    /// 装弹
    /// </summary>
    /// <param name="holder"></param>
    void Reload(IWeaponHolder holder);
    /// <summary>
    /// 使用
    /// </summary>
    /// <param name="holder"></param>
    IEnumerator Use(IWeaponHolder holder);
}
