/*
 * Dialog UI state for the gold shop panel, keyed "STATE_GOLD", shown immediately and without the
 * feature view. After the base Usurp coroutine finishes, it binds the "shop_video_btn" adapter to
 * the "coins" key and the shared video ad singleton. It then resets the golds adapter and logs the
 * opening.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.Cs;

public class GoldState:AbsShooterDialogCoroutineUIState
{
		public override bool IsShowFeatureView ()
		{
				return false;
		}
		
		public override ShowType GetShowType ()
		{
				return ShowType.Immediately;
		}
		
		public override IEnumerator Usurp (Jalrinor.UI.AbsUIState state, params object[] messages)
		{
				yield return base.Usurp (state, messages);
				UIVideoAdapter adapter = GameObjectPool.Instance.FindComponent<UIVideoAdapter> ("shop_video_btn");
				adapter.key = "coins";
				adapter.OnVideoAds (Cs.Singleton<ShooterVideoAds>.Instance);
				GameObjectPool.Instance.FindComponent<GoldsAdapter> ("_UI").Reset ();
				
				// The log uses the key of the state passed to Usurp, not this state's own key.
				Singleton<FlurryLogger>.Instance.Golds_Open(state.Key());
		}

		public override string GoName ()
		{
				return "shop_01panel";
				
		}
	
		public override string Key ()
		{
				return "STATE_GOLD";
		}
}
