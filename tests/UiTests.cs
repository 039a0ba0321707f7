/*
 * These xUnit tests exercise UI components inside a Scene. Each test builds GameObjects, attaches
 * components, drives them with Program.Feed commands, UICamera input or a number of Frames, and
 * then asserts on the resulting state.
 */
using System.Collections.Generic;
using System.Linq;
using Jalrinor.UI;
using UnityEngine;
using Xunit;

public class UiTests : Scene
{
    /// <summary>
    /// The adapter copies the item at each index into the "row_name" label of that index's view.
    /// </summary>
    class NameAdapter : AbsListAdapter<string>
    {
        public override void ResetView(int index, GameObject view) { GetViewComponent<UILabel>(view, "row_name").text = GetItem(index); }
    }

    class Gallery : AbsUIGallery { }

    /// <summary>
    /// Parenting under the given component's transform is what lets lookups by child name, such as
    /// "row_name", find the new object.
    /// </summary>
    static GameObject Child(string name, Component parent)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    [Fact]
    public void TypedClickReachesTheButtonsListenerWithItsObjAndAction()
    {
        GameObject shop = new GameObject("shop_01panel");
        // The panel starts inactive, so the final assert shows that the ShowPanel action with this
        // actionValue activated it.
        shop.SetActive(false);
        NGUIClick buy = new GameObject("shop_01_btn10").AddComponent<NGUIClick>();
        buy.uiAction = UIAction.ShowPanel;
        buy.actionValue = "shop_01panel";
        buy.obj = 3;
        object clicked = null;
        // The listener stores the button's obj, which Assert.Equal then compares with the boxed
        // int 3.
        buy.onClick += (go, obj) => clicked = obj;
        float wait = 0f;
        Program.Feed("click shop_01_btn10", ref wait);
        Assert.Equal(3, clicked);
        Assert.True(shop.activeSelf);
    }

    [Fact]
    public void ListAdapterShowsOneViewPerItemAndHidesTheRest()
    {
        NameAdapter adapter = new GameObject("list").AddComponent<NameAdapter>();
        GameObject row = Child("row", adapter);
        Child("row_name", row.transform).AddComponent<UILabel>();
        // Only one view is registered, yet the first assert expects three labels, so Reset must
        // supply views for the extra items.
        adapter.views.Add(row);
        adapter.Items = new List<string> { "a", "b", "c" };
        adapter.Reset();
        Assert.Equal(new[] { "a", "b", "c" }, adapter.views.Select(v => adapter.GetChild<UILabel>(v, "row_name").text));
        adapter.Items = new List<string> { "d" };
        adapter.Reset();
        // With one item, the three views are kept: the first stays active and the other two are
        // hidden.
        Assert.Equal(new[] { true, false, false }, adapter.views.Select(v => v.activeSelf));
        Assert.Equal("d", row.GetComponentInChildren<UILabel>().text);
    }

    [Fact]
    public void ToastShowsItsTextThenHidesAfterShowTime()
    {
        ShooterToaster toaster = new GameObject("toaster").AddComponent<ShooterToaster>();
        toaster.label = new GameObject("toast_label").AddComponent<UILabel>();
        UIToaster.Instance.Toast("Full Of Energy");
        Frames(1);
        Assert.Equal("Full Of Energy", toaster.label.text);
        Assert.True(toaster.label.enabled);
        // The label is expected to be disabled after 63 frames in total.
        Frames(62);
        Assert.False(toaster.label.enabled);
    }

    [Fact]
    public void DraggingAGalleryItemMovesAndScalesEveryItemThenCentresTheNearest()
    {
        Gallery gallery = new GameObject("gallery").AddComponent<Gallery>();
        gallery.gameObject.AddComponent<UIAnchor>();
        MissionInfoGalleryItem[] items = new MissionInfoGalleryItem[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject go = Child("mission" + i, gallery);
            go.AddComponent<UIGalleryItem>();
            items[i] = go.AddComponent<MissionInfoGalleryItem>();
        }
        Frames(1);
        float wait = 0f;
        UICamera.Press(items[1].gameObject, true);
        UICamera.Drag(items[1].gameObject, new Vector2(-150f, 0f));
        // The expected positions stay 0.5 apart, so the drag shifts both items alike, while the
        // dragged item's stretch is 0.65 mid-drag.
        Assert.Equal(-0.15f, items[0].RelativePosition.x, 3);
        Assert.Equal(0.35f, items[1].RelativePosition.x, 3);
        Assert.Equal(0.65f, items[1].GetComponent<UIStretch>().relativeSize.x, 3);
        // Finishing the drag is expected to snap mission1 to position 0 at full size 1.
        Program.Feed("drag mission1 -150 0", ref wait);
        Assert.Equal(0f, items[1].RelativePosition.x, 3);
        Assert.Equal(1f, items[1].GetComponent<UIStretch>().relativeSize.x, 3);
    }

    [Fact]
    public void BackgroundProgressFadesOutThenFillsAgain()
    {
        GameObject go = new GameObject("bg");
        UISprite sprite = go.AddComponent<UISprite>();
        UIBgController bg = go.AddComponent<UIBgController>();
        bg.bgTweenProgress = go.AddComponent<TweenProgress>();
        bg.bgTweenAlpha = go.AddComponent<TweenAlpha>();
        bg.bgTweenAlpha.enabled = false;
        bg.bgTweenAnchor = go.AddComponent<TweenAnchor>();
        // That is 225 frames; 30 more, 255 in all, should bring alpha to 1 and reset fill near
        // zero.
        Frames(30 * 7 + 15);
        Assert.InRange(sprite.alpha, 0.3f, 0.7f);
        Frames(30);
        Assert.Equal(1f, sprite.alpha);
        Assert.InRange(sprite.fillAmount, 0f, 0.1f);
    }
}
