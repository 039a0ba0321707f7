/*
 * A weapon is built from the prefab for an id and takes the result of Clone on that id's data row.
 * Each shot shows the muzzle flash and trajectory only if the holder allows them, then passes
 * recoil, damage and reload back to the holder. Subclasses implement Use, which decides when these
 * steps run.
 */
using System;
using System.Collections;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;

/// <summary>
/// 武器: 由WeaponInfo创建(预制体 Prefabs/Weapon/编号), 开火时显示枪口火光和弹道, 回调持有者的后座、伤害、装弹.
/// </summary>
public abstract class AbsWeapon : MonoBehaviour, IWeapon
{
	public const string PATH = "Prefabs/Weapon/";

	public WeaponInfo weaponInfo;
	/// <summary>
	/// 枪口.
	/// </summary>
	public GameObject firePosition;
	/// <summary>
	/// 随机弹道颜色.
	/// </summary>
	public bool isRandomTrajectory;
	public EffectsManager.EffectType trajectoryType = EffectsManager.EffectType.Trajectory;
	public EffectsManager.EffectType fireType = EffectsManager.EffectType.WFXMR_MFSprRIFLE1;

	public static AbsWeapon CreateWeapon(string id)
	{
		// Returns null when there is no prefab at Prefabs/Weapon/ plus the id; for example, id 12
		// loads Prefabs/Weapon/12.
		UnityEngine.Object prefab = Resources.Load(PATH + id);
		if (prefab == null)
		{
			return null;
		}
		// The prefab's root must carry an AbsWeapon component, or GetComponent returns null and
		// the next line fails.
		AbsWeapon weapon = ((GameObject)Instantiate(prefab)).GetComponent<AbsWeapon>();
		weapon.SetWeaponInfo(ShooterData.Instance.GetWeaponInfo(id));
		return weapon;
	}

	public static void CreateWeapon(string id, Action<AbsWeapon> callback)
	{
		callback(CreateWeapon(id));
	}

	public virtual WeaponInfo GetWeaponInfo()
	{
		return weaponInfo;
	}

	/// <summary>
	/// 武器持有数据表行的一份, 敌我同型号的枪不共用弹夹.
	/// </summary>
	public virtual void SetWeaponInfo(WeaponInfo weaponInfo)
	{
		this.weaponInfo = weaponInfo == null ? null : weaponInfo.Clone();
	}

	public virtual bool CartEnough()
	{
		// Only a positive count allows a shot; zero or less sends Use to Reload.
		return weaponInfo.currentCart > 0;
	}

	public virtual void Fire(IWeaponHolder holder)
	{
		EffectsManager effects = SingletonScript<EffectsManager>.Instance;
		Transform fireTrans = firePosition.transform;
		if (holder.IsShowFire())
		{
			effects.Effect(fireTrans.position, fireTrans.rotation, fireTrans, fireType, 0.1f);
		}
		if (holder.IsShowTrajectory())
		{
			// Random mode adds 0 to 7 to BulletTrajectory_Black, which picks one of the eight enum
			// members that start there.
			effects.BulletTrajectory(holder as AbsItem, holder.GetAimPosition(), fireTrans, isRandomTrajectory
				? EffectsManager.EffectType.BulletTrajectory_Black + UnityEngine.Random.Range(0, 8) : trajectoryType);
		}
	}

	public virtual void Recoil(IWeaponHolder holder)
	{
		holder.Recoil(this);
	}

	public virtual void Damage(IWeaponHolder holder)
	{
		holder.Damage(this);
	}

	public virtual void Reload(IWeaponHolder holder)
	{
		holder.Reload(this);
	}

	public abstract IEnumerator Use(IWeaponHolder holder);
}
