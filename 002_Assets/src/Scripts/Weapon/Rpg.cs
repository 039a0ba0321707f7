using UnityEngine;

/// <summary>
/// 火箭筒: 携带导弹模型, 由RpgSkill发射.
/// </summary>
public class Rpg : AbsGun
{
	public GameObject missile;
}
