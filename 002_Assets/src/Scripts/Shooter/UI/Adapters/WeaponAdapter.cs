/*
 * Reset fills one weapon slot's icon, name and power from ShooterData: index 2 picks the second
 * weapon and any other value the first. When a button is set, it carries the WeaponInfo for its
 * click handler.
 */
using UnityEngine;
using Jalrinor.Excel;

/// <summary>
/// 装备的武器(1: player_weapon1, 2: player_weapon2): 图标, 名称, 威力; 按钮带上武器信息.
/// </summary>
public class WeaponAdapter : MonoBehaviour
{
	public int index = 1;
	public UISprite icon;
	public UILabel weaponName;
	public UILabel power;
	public NGUIClick button;

	public void Reset()
	{
		WeaponInfo weaponInfo = index == 2 ? ShooterData.Instance.Weapon2() : ShooterData.Instance.Weapon1();
		NGUIRes.SetIcon(icon, weaponInfo.icon_id, true);
		NGUIRes.SetText(weaponName, weaponInfo.name);
		NGUIRes.SetText(power, weaponInfo.power.ToString());
		if (button != null)
		{
			button.obj = weaponInfo;
		}
	}
}
