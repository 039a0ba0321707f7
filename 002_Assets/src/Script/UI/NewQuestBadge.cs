/*
 * Shows a sprite while GameContext's "newquest" flag is true. It reads the flag on Awake and
 * follows later changes through a key listener that is removed on destroy.
 */
using UnityEngine;
using Jalrinor.Cs;

public class NewQuestBadge : MonoBehaviour {

	public UISprite us;

	private void Awake() {
		bool visible = Singleton<GameContext>.Instance.newquest;
		us.enabled = visible;
		Singleton<GameContext>.Instance.RegisterKvListener<bool>("newquest", OnChange);
	}

	private void OnDestroy() {
		
		Singleton<GameContext>.Instance.UnregisterKvListener<bool>("newquest", OnChange);
	}
	
	private void OnChange(string key, bool oldValue, bool newValue, object[] messages) {
		
		us.enabled = newValue;
	}

}
