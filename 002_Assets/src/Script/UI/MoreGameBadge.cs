/*
 * Keeps one sprite shown or hidden by GameContext's setting_moregames flag. The flag is read once
 * in Awake and then followed through a key listener that OnDestroy removes.
 */
using UnityEngine;
using Jalrinor.Cs;

public class MoreGameBadge : MonoBehaviour
{

	public UISprite us;

	private void Awake() {
		bool visible = Singleton<GameContext>.Instance.setting_moregames;
		us.enabled = visible;

		Singleton<GameContext>.Instance.RegisterKvListener<bool>("setting_moregames", OnChange);
	}

	private void OnDestroy() {

		Singleton<GameContext>.Instance.UnregisterKvListener<bool>("setting_moregames", OnChange);
	}

	private void OnChange(string key, bool oldValue, bool newValue, object[] messages) {
	
		us.enabled = newValue;
	}

}
