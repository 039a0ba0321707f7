/*
 * Enables the optional laser line, then runs the base muzzle and trajectory effects.
 */
using UnityEngine;

/// <summary>
/// 狙击枪: 开火时显示激光瞄准线.
/// </summary>
public class SniperGun : AbsGun
{
	public LineRenderer laserLine;

	public override void Fire(IWeaponHolder holder)
	{
		if (laserLine != null)
		{
			laserLine.enabled = true;
		}
		base.Fire(holder);
	}
}
