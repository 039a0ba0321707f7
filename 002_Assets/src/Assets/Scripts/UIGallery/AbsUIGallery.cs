/*
 * position is a fractional index of the centred item. Dragging shifts it, and releasing rounds and
 * clamps it. Layout then puts item i at x = (i - position) * spacing, keeping each item's own y,
 * and calls Refresh so the item applies it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 画廊: 子项横向排开, 拖动时一起移动, 松开时停到最近的一项居中.
/// </summary>
public abstract class AbsUIGallery : MonoBehaviour
{
	public UIAnchor uiAnchor;
	public float spacing = 0.5f;		// 相邻两项的相对距离
	public float dragScale = 0.001f;	// 每像素拖动的相对距离

	protected List<AbsUIGalleryItem> items = new List<AbsUIGalleryItem>();
	protected float position;			// 居中的项(可为小数)

	public virtual void Start()
	{
		if (uiAnchor == null)
		{
			uiAnchor = GetComponent<UIAnchor>();
		}
		// Passing true includes inactive children, so hidden items still get their slots.
		items.AddRange(GetComponentsInChildren<AbsUIGalleryItem>(true));
		foreach (AbsUIGalleryItem item in items)
		{
			item.Init(this);
		}
		Layout();
	}

	public virtual void OnDrag(Vector2 delta)
	{
		// A drag to the left increases position and brings later items to the centre. For example,
		// -250 px with dragScale 0.001 and spacing 0.5 adds 0.5 of an item.
		position -= delta.x * dragScale / spacing;
		Layout();
	}

	public virtual void OnPress(bool pressed)
	{
		if (!pressed)
		{
			// For example, 2.6 rounds to 3 and is then limited to the last index.
			position = Mathf.Clamp(Mathf.Round(position), 0, items.Count - 1);
			Layout();
		}
	}

	protected void Layout()
	{
		for (int i = 0; i < items.Count; i++)
		{
			items[i].RelativePosition = new Vector2((i - position) * spacing, items[i].RelativePosition.y);
			items[i].Refresh();
		}
	}
}
