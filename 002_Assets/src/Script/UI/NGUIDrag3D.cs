/*
 * Rotates a target transform when a UI widget is dragged. When autoRotate is set, it also spins
 * the target steadily while the widget isn't pressed.
 */
using UnityEngine;

public class NGUIDrag3D : MonoBehaviour
{

	public Vector2 dragScale;

	public Vector2 rotateSpeed = new Vector2(20, 20);	

	public Transform target;

	public UIWidget uiWidget;

	public bool autoRotate;

	void Start ()
	{
		if (uiWidget == null) {
			uiWidget = GetComponent<UIWidget> ();
		}

		UIEventListener.Get (uiWidget.gameObject).onDrag += this.OnWidgetDrag;
		UIEventListener.Get (uiWidget.gameObject).onPress += this.OnWidgetPress;
	}

	void Update() {
		if (autoRotate && !dragging) {
			// Auto-rotation reuses the drag path, so the per-second speed is also multiplied by
			// dragScale.
			OnWidgetDrag (null, new Vector2(rotateSpeed.x * Time.deltaTime, rotateSpeed.y * Time.deltaTime));
		}
	}

	bool dragging;
	
	private void OnWidgetDrag(GameObject go, Vector2 delta) {
		if (target != null && enabled) {
			delta.Scale (dragScale);
			Vector2 angle = target.localEulerAngles;
			// Horizontal drag turns the target around Y and vertical drag around X; assigning the
			// Vector2 back sets the Z angle to zero.
			angle.y -= delta.x;
			angle.x -= delta.y;
			target.localEulerAngles = angle;
		}
	}

	private void OnWidgetPress (GameObject go, bool isPressed) {
		dragging = isPressed;
	}
}
