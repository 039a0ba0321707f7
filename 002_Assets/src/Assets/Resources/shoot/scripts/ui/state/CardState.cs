/*
 * Dialog UI state for "card_01panel", keyed "STATE_CARD", with the feature view shown. It resets
 * the collection adapter on "_UI" when it usurps. When the other state is a RewardDialogState, it
 * skips the base Usurped and Suppress handling.
 */
using UnityEngine;
using System.Collections;

public class CardState:AbsShooterDialogCoroutineUIState
{
		public override bool IsShowFeatureView ()
		{
				return true;
		}
		
		public override IEnumerator Usurp (Jalrinor.UI.AbsUIState state, params object[] messages)
		{
				// The adapter reset runs only after the base Usurp coroutine has completed.
				yield return base.Usurp (state, messages);
				GameObjectPool.Instance.FindComponent<CollectionAdapter> ("_UI").Reset ();
				
		}
		
		public override IEnumerator Usurped (Jalrinor.UI.AbsUIState state, params object[] messages)
		{
				// A reward dialog ends the coroutine at once, so none of the base handling runs
				// for this panel.
				if (state is RewardDialogState) {
						yield break;
				}
				yield return base.Usurped (state, messages);
		}
		
		public override IEnumerator Suppress (Jalrinor.UI.AbsUIState state, params object[] messages)
		{
				if (state is RewardDialogState) {
						yield break;
				}
				yield return base.Suppress (state, messages);
		}		
		
		public override string GoName ()
		{
				return "card_01panel";
		}
	
		public override string Key ()
		{
				return "STATE_CARD";
		}

}
