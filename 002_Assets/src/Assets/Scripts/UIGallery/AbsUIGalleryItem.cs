/*
 * The contract for gallery items: Init receives the owning gallery, and Refresh applies the
 * RelativePosition that Layout has just set.
 */
using UnityEngine;

/// <summary>
/// 画廊的一项: 位置和大小都相对于画廊.
/// </summary>
public abstract class AbsUIGalleryItem : MonoBehaviour
{
	public abstract void Init(AbsUIGallery uiGallery);

	public abstract void Refresh();

	public abstract Vector2 RelativePosition { get; set; }

	public abstract Vector2 RelativeSize { get; set; }
}
