/*
 * Lists the Bucks purchase offers. Reset sets the title and loads every Bucks row. Each view shows
 * the icon, the dollar price and the count, and its button buys by row index.
 */
using UnityEngine;

using Jalrinor.UI;
using Jalrinor.Excel;

public class BucksAdapter : AbsListAdapter<Bucks>
{
    public UILabel title;

    override public void Reset()
    {
        title.text = "Bucks";

        Items = ShooterData.Instance.SelectAll<Bucks>();

        base.Reset();
    }

    override public void ResetView(int index, GameObject view)
    {
        Bucks info = GetItem(index);
        if (info != null)
        {
            NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "shop_01_item01"), info.icon);
            NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "shop_01_money03"), "UI/All0.money_02");
            GetViewComponent<UILabel>(view, "shop_01_nub11").text = "$ " + info.price_dollars.ToString();
            GetViewComponent<UILabel>(view, "shop_01_nub12").text = info.count.ToString();

            var click = GetViewComponent<NGUIClick>(view, "shop_01_btn10");
            // ResetView can run again on the same view, so the old handlers are cleared; otherwise
            // they would pile up and one click would purchase several times.
            click.ClearListener();
            // Platform.Purchase receives this row index, so it follows the order of the Bucks
            // table.
            click.obj = index;
            click.onClick += OnClick;
        }
    }

    void OnClick(GameObject go, System.Object obj)
    {
        Platform.Purchase((int)obj);
    }
}
