/*
 * A click draws one buyable skill from ShooterData and opens the STATE_SKILLTIPS dialog with its
 * icon, name, item price and cost-item icon. Confirming buys one unit and, in the purchase
 * callback, records the skill ID for the next battle before stepping back. Cancelling only steps
 * back.
 */
using System;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;

/// <summary>
/// 随机技能(Lucky Skill): 抽出一个可购买的被动技能, 在技能提示框中以其价格购买, 买下后作为下一场战斗的额外技能(player_skill_extra).
/// </summary>
public class SkillAdapter : MonoBehaviour
{
	[Serializable]
	public class RandomSkill
	{
		public NGUIClick buy;
	}

	public RandomSkill randomSkill;

	void Start()
	{
		randomSkill.buy.ClearListener();
		randomSkill.buy.onClick += OnRandomSkillClick;
	}

	public void OnRandomSkillClick(GameObject go, object obj)
	{
		SkillInfo skillInfo = ShooterData.Instance.RandomBuySkill();
		ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(skillInfo.ID);
		SingletonScript<ShooterUIManager>.Instance.Next("STATE_SKILLTIPS", new TipsDialog.Message(skillInfo.icon, "Lucky Skill",
			skillInfo.name, itemInfo.price_count.ToString(), ShooterData.Instance.GetCostItemInfo(skillInfo.ID).icon, delegate {
				// The extra skill is stored and the dialog closed only inside the purchase
				// callback, so a purchase that never calls back changes neither.
				ShooterData.Instance.BuyItemInfo(itemInfo, 1, delegate(ItemInfo info) {
					Singleton<GameContext>.Instance.player_skill_extra = skillInfo.ID;
					SingletonScript<ShooterUIManager>.Instance.Last();
				});
			}, delegate {
				SingletonScript<ShooterUIManager>.Instance.Last();
			}));
	}
}
