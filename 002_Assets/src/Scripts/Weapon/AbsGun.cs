/*
 * Use spends a round before Fire, Recoil and Damage run, so the holder already sees the reduced
 * clip; an empty clip only asks for a reload and does not wait.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 枪: 每次使用射出一发(弹夹减一), 等待射击间隔; 弹夹空时装弹.
/// </summary>
public class AbsGun : AbsWeapon
{
	/// <summary>
	/// 射击间隔(秒).
	/// </summary>
	public float interval = 0.1f;

	public float Interval
	{
		get { return interval; }
	}

	public override IEnumerator Use(IWeaponHolder holder)
	{
		if (CartEnough())
		{
			weaponInfo.currentCart--;
			Fire(holder);
			Recoil(holder);
			Damage(holder);
			yield return new WaitForSeconds(interval);
		}
		else
		{
			Reload(holder);
		}
	}
}
