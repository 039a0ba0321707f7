/*
 * Dialog UI state for the settings panel, keyed "STATE_SETTING", with the feature view shown.
 */
using UnityEngine;

public class SettingState:AbsShooterDialogCoroutineUIState
{
		public override bool IsShowFeatureView ()
		{
				return true;
		}
		
		public override System.Collections.IEnumerator Usurp (Jalrinor.UI.AbsUIState state, params object[] messages)
		{
				// The base Usurp is started as a separate coroutine, so the settings reset runs at
				// once; Usurp still waits for that coroutine to finish.
				Coroutine open = StartCoroutine (base.Usurp (state, messages));
				GameObjectPool.Instance.FindComponent<SettingAdapter> ("Settings").Reset ();
				yield return open;
		}
		
		public override string GoName ()
		{
				return "setting_01panel";
		}
	
		public override string Key ()
		{
				return "STATE_SETTING";
		}
}
