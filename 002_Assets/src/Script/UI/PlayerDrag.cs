/*
 * Forwards drags on this object's UI to the GameManager's input controller, and does nothing while
 * none is set.
 */
using UnityEngine;
using Jalrinor.Cs;

public class PlayerDrag : MonoBehaviour
{
	void Start ()
	{
		UIEventListener.Get (this.gameObject).onDrag += onDrag;
	}
	  
	void onDrag (GameObject go, Vector2 delta)
	{
		if (SingletonScript<GameManager>.Instance.inputController != null) {
			SingletonScript<GameManager>.Instance.inputController.OnDrag (go, delta);
		}
	}
}
