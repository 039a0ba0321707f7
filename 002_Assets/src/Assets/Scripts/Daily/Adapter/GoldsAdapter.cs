/*
 * Lists every Golds record as a shop row showing its icon, a fixed gold icon, a dollar price and a
 * count. Each Reset sets the title and reloads the records before the base reset runs. A row's
 * button passes its index to Platform.Purchase with an offset of 6.
 */
using UnityEngine;

using Jalrinor.UI;
using Jalrinor.Excel;
using Jalrinor.Cs;

public class GoldsAdapter : AbsListAdapter<Golds>
{
    public UILabel title;

    override public void Reset()
    {
        title.text = "Golds";

        Items = ShooterData.Instance.SelectAll<Golds>();

        base.Reset();
    }

    override public void ResetView(int index, GameObject view)
    {
        Golds info = GetItem(index);
        if (info != null)
        {
            UISprite icon = GetViewComponent<UISprite>(view, "shop_01_item01");
            NGUIRes.SetIcon(icon, info.icon);
            NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "shop_01_money03"), "UI/All0.gold_01");
            GetViewComponent<UILabel>(view, "shop_01_nub11").text = "$ " + info.price_dollars.ToString();
            GetViewComponent<UILabel>(view, "shop_01_nub12").text = info.count.ToString();

            var click = GetViewComponent<NGUIClick>(view, "shop_01_btn10");
            // Clearing first stops repeated redraws from stacking OnClick handlers on the same
            // button.
            click.ClearListener();
            click.obj = index;
            click.onClick += OnClick;
        }
    }

    void OnClick(GameObject go, System.Object obj)
    {
        int index = (int)obj;

        // Row index 0 maps to purchase id 6, index 1 maps to 7, and so on.
        Platform.Purchase(index + 6);
    }
}
