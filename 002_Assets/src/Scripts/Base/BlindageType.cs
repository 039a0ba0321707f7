using UnityEngine;

/// <summary>
/// 掩体状态
/// </summary>
public enum BlindageStateType
{
    None = 0,
    Init = 1,
    Attacked = 2,
    Die = 3,
}
/// <summary>
/// 战斗者状态
/// </summary>
public enum CombatantStateType
{
	/// <summary>
	/// 空
	/// </summary>
	None = 0,
	/// <summary>
	/// 初始化
	/// </summary>
	Init = 1,
	/// <summary>
	/// 闲置
	/// </summary>
	Idle = 2,
	/// <summary>
	/// 站着
	/// </summary>
	Stand = 3,
	/// <summary>
	/// 蹲着
	/// </summary>
	Crouch = 4,
	/// <summary>
	/// 改变状态
	/// </summary>
	Change = 5,
	/// <summary>
	/// 装弹
	/// </summary>
	Reload = 6,
	/// <summary>
	/// 瞄准
	/// </summary>
	Aim = 7,
	/// <summary>
	/// 攻击
	/// </summary>
	Attack = 8,
	/// <summary>
	/// 去
	/// </summary>
	Goto = 9,
	/// <summary>
	/// 巡逻
	/// </summary>
	Patrol = 10,
	/// <summary>
	/// 闲置
	/// </summary>
	Idle1 = 11,
	/// <summary>
	/// 使用技能
	/// </summary>
	UseSkill = 12,
	/// <summary>
	/// 死亡
	/// </summary>
	Die = 13,
	/// <summary>
	/// 消失
	/// </summary>
	Disappear = 14,
	/// <summary>
	/// 消失失败
	/// </summary>
	DisappearFailed = 15,
	/// <summary>
	/// 被炸
	/// </summary>
	TNT = 16,
}
