/*
 * Sizes and positions a gallery item through its icon's anchor and stretch components, shrinking
 * it as it moves away from the gallery centre. Awake records the stretch's unscaled size. Init
 * then ties the anchor to the gallery's camera and container. Refresh rescales the item from the
 * anchor's current offset.
 */
using UnityEngine;
using Jalrinor.Components;
using Jalrinor.Utils;

public class MissionInfoGalleryItem : AbsUIGalleryItem {

	protected float scale;

	public GameObject icon;
	public UIStretchScale iconScale;
	public UIAnchor iconAnchor;


	public virtual void Awake() {
		if (icon == null) {
			icon = this.gameObject;
		}
		iconScale = new UIStretchScale();
		iconScale.uiStretch = icon.Get<UIStretch>();
		// origSize is the unscaled base, and Scale always multiplies from it, so repeated Refresh
		// calls don't compound the shrinking.
		iconScale.origSize = iconScale.uiStretch.relativeSize;
	}

	public override void Init(AbsUIGallery uiGallery) {
		iconAnchor = icon.Get<UIAnchor> ();
		iconAnchor.uiCamera = uiGallery.uiAnchor.uiCamera;
		iconAnchor.container = uiGallery.gameObject;
	}

	public override void Refresh () {
		// At offset x 0 the scale is 1, at x 0.25 it is 0.75, and at x ±1 it is 0.
		scale = 1 - Mathf.Abs(RelativePosition.x);
		iconScale.Scale(scale);
	}
	
	public override Vector2 RelativePosition
	{
		set
		{
			if (iconAnchor != null)
			{
				iconAnchor.relativeOffset = value;
			}
		}
		get
		{
			if (iconAnchor != null)
			{
				return iconAnchor.relativeOffset;
			}
			// Until Init sets the anchor, position reads as zero and writes are dropped.
			return Vector2.zero;
		}
	}
	
	public override Vector2 RelativeSize
	{
		get 
		{
			if (iconScale != null)
				return iconScale.origSize;
			return Vector2.zero;
		}
		set
		{
			if (iconScale != null)
			{
				iconScale.origSize = value;
			}
		}
	}

	public class UIStretchScale
	{
		public Vector2 origSize;
		public UIStretch uiStretch;

		public void Scale(float scale) {
			uiStretch.relativeSize = origSize * scale;
		}
	}
}
