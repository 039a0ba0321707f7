/*
 * Lists the cards from GetCollectionRoll, showing each card's icon, its name and its owned count.
 */
using UnityEngine;
using Jalrinor.UI;
using Jalrinor.Excel;

/// <summary>
/// 卡片收集: 每张卡片的图标, 名称和拥有数量.
/// </summary>
public class CollectionAdapter : AbsListAdapter<ItemInfo>
{
    public override void Reset()
    {
        Items = ShooterData.Instance.GetCollectionRoll();
        base.Reset();
    }

    public override void ResetView(int index, GameObject view)
    {
        ItemInfo card = GetItem(index);
        NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "card_01_icon"), card.icon, true);
        NGUIRes.SetText(GetViewComponent<UILabel>(view, "card_01_name"), card.name);
        // The count is prefixed with x, so a card held three times shows x3.
        NGUIRes.SetText(GetViewComponent<UILabel>(view, "card_01_count"), "x" + card.count);
    }
}
