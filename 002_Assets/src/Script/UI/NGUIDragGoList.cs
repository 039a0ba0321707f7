/*
 * Turns drags on a UI widget into changes of a weapon list's Euler offset. It then calls Goto with
 * the current index so the new offset is applied.
 */
using UnityEngine;

public class NGUIDragGoList : MonoBehaviour {

	public Vector2 dragScale;	

	public WeaponGoList target;

	public UIWidget uiWidget;

	void Start ()
	{
		if (uiWidget == null) {
			uiWidget = GetComponent<UIWidget> ();
		}

		UIEventListener.Get (uiWidget.gameObject).onDrag += this.OnWidgetDrag;
	}
	
	private void OnWidgetDrag(GameObject go, Vector2 delta) {
		if (target != null) {
			delta.Scale (dragScale);
			Vector3 angle = target.eulerOffset;
			angle.y -= delta.x;
			angle.x -= delta.y;
			target.eulerOffset = angle;
			target.Goto (target.currentIndex);
		}
	}
}
