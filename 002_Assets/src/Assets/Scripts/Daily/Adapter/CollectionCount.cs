/*
 * Shows a badge with the smallest owned count among the collection cards and hides it when that
 * count is zero.
 */
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Excel;

/// <summary>
/// 收集角标: 四张卡片各一张可抽一次收集奖励, 显示可抽的次数.
/// </summary>
public class CollectionCount : MonoBehaviour
{
    public UISprite us;
    public UILabel text;

    public void Reset()
    {
        List<ItemInfo> cards = ShooterData.Instance.GetCollectionRoll();
        // Starting at int.MaxValue lets the first card set the minimum. For example, counts 2, 5,
        // 1, 3 give 1, and an empty list gives 0.
        int count = cards.Count > 0 ? int.MaxValue : 0;
        foreach (ItemInfo card in cards)
        {
            count = Mathf.Min(count, card.count);
        }
        us.enabled = count > 0;
        text.enabled = count > 0;
        text.text = count.ToString();
    }
}
