/*
 * Fills list rows with shooter reward data, showing each reward's icon and count, and can queue a
 * halo particle effect on every view in the inherited views list.
 */
using UnityEngine;
using Jalrinor.UI;
using com.veltevia.gameserver.shooter;
using Jalrinor.Mission;
using Jalrinor.Excel;
using Jalrinor.Tasks;
using Jalrinor.Cs;

public class PvpRewardedAdapter : AbsListAdapter<ShooterResponse.Types.Reward> {
	override public void ResetView (int index, GameObject view){
		var reward = GetItem (index);
		NGUIRes.SetIcon(GetViewComponent<UISprite> (view, "chestreward1_dialog_reward_icon"), reward.ItemIcon, true);
		// A count of 3 is shown as "x3".
		NGUIRes.SetText (GetViewComponent<UILabel> (view, "chestreward1_dialog_reward_count"), "x" + reward.ItemCount);
	}

	public void Spark(){
		// Submits one particle task per view, using the view's UIAnchor.
		for(int i = 0; i < views.Count; i ++){
			TaskManager.Instance.Submit(new UIParticleTask(views[i].GetComponent<UIAnchor>(), "UIHalo103Loader", 1f));
		}
	}
}
