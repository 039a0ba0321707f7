/*
 * Dialog state STATE_CHEST_OPEN5 for chestopen5_dialogpanel, shown with the scale animation and
 * the feature view. On entry it hides the first reward background. When a TipsDialog.Message is
 * among the messages, it fills all five reward icons with that message's icon and then shows the
 * message.
 */
using Dev;
using System.Collections;
using Jalrinor.UI;

public class ChestOpen5State : AbsShooterDialogCoroutineUIState
{
	override public bool IsShowFeatureView()
	{
		return true;
	}

	override public IEnumerator Usurp(AbsUIState state, params object[] messages) {
		GameObjectPool.Instance.FindComponent<UISprite>("chestopen5_dialog_reward_bg1").enabled = false;
		ShooterMessageHelper.OnType (messages).Case<TipsDialog.Message>(message => {
			// Every one of the five slots gets the same message icon, so the five rewards look
			// alike.
			NGUIRes.SetIcon(GameObjectPool.Instance.FindComponent<UISprite>("chestopen5_dialog_reward_icon1"), message.icon, true);
			NGUIRes.SetIcon(GameObjectPool.Instance.FindComponent<UISprite>("chestopen5_dialog_reward_icon2"), message.icon, true);
			NGUIRes.SetIcon(GameObjectPool.Instance.FindComponent<UISprite>("chestopen5_dialog_reward_icon3"), message.icon, true);
			NGUIRes.SetIcon(GameObjectPool.Instance.FindComponent<UISprite>("chestopen5_dialog_reward_icon4"), message.icon, true);
			NGUIRes.SetIcon(GameObjectPool.Instance.FindComponent<UISprite>("chestopen5_dialog_reward_icon5"), message.icon, true);
			GameObjectPool.Instance.FindComponent<TipsDialog>("ChestOpen5TipsDialog").Show(message);
		});
		yield return StartCoroutine(base.Usurp(state, messages));
	}

	override public string GoName()
	{
		return "chestopen5_dialogpanel";
	}

	override public string Key()
	{
		return "STATE_CHEST_OPEN5";
	}
	
	/// <summary>
	/// The getter always yields null, and the setter still stores the value in the base.
	/// </summary>
	override public AbsUIState LastState
	{
		get
		{
			return null;
		}
		set
		{
			base.LastState = value;
		}
	}
	
	override public AbsShooterDialogCoroutineUIState.ShowType GetShowType()
	{
		return AbsShooterDialogCoroutineUIState.ShowType.Scale;
	}
}
