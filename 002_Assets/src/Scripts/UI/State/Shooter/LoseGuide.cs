/*
 * Drives the lose guide dialog, which shows a TipsDialog.Message from its messages in the
 * "LoseGuideDialog" TipsDialog. Usurp stores its messages, and Suppress reuses those stored
 * messages rather than its own, so a later Suppress shows the same tip again and relies on an
 * earlier Usurp.
 */
using Jalrinor.UI;
using System.Collections;

public class LoseGuideState : AbsShooterDialogCoroutineUIState {
	private object[] msgs;

	public LoseGuideState(){
	}

	public override bool IsShowFeatureView() {
		return true;
	}
	
	public override AbsShooterDialogCoroutineUIState.ShowType GetShowType(){
		return AbsShooterDialogCoroutineUIState.ShowType.Scale;
	}
	
	public override IEnumerator Usurp (AbsUIState state, params object[] messages){
		// Stored for Suppress, which ignores its own messages argument.
		this.msgs = messages;
		ShooterMessageHelper.OnType(messages)
		.Case<TipsDialog.Message>((message) => {
			GameObjectPool.Instance.FindComponent<TipsDialog>("LoseGuideDialog").Show(message);
		});
		
		yield return base.Usurp(state, messages);
		
		yield break;
	}
	
	public override IEnumerator Suppress(AbsUIState state, params object[] messages){
		ShooterMessageHelper.OnType(msgs)
		.Case<TipsDialog.Message>((message) => {
			GameObjectPool.Instance.FindComponent<TipsDialog>("LoseGuideDialog").Show(message);
		});
		// The base also receives the stored messages, not this call's.
		yield return base.Suppress(state, msgs);
		
		yield break;
	}

	public override string GoName() {
		return "loseguide_dialogpanel";
	}

	public override string Key() {
		return "STATE_LOSE_GUIDE";
	}
	
	/// <summary>
	/// Reads always return true; writes still reach the base property.
	/// </summary>
	public override bool IsAvailable {
	    get {
	        return true;
	    }
	    
	    set {
	        base.IsAvailable = value;
	    }
	}

}
