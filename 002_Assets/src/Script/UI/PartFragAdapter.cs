/*
 * Lists the missions that ShooterData returns for the price type of the part selected in the
 * WeaponGoList, and opens the ready screen for a clicked mission. Reset loads Items before calling
 * base.Reset, so the rows are built for the current part.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.UI;

public class PartFragAdapter : AbsListAdapter<Jalrinor.Excel.MissionInfo> {

	public UISprite icon;
	public UILabel title;

	public override void Reset ()
	{

		// A WeaponGoList must be present under "_UI". Its weaponInfo and currentPart give the
		// price type that selects the missions.
		WeaponGoList weaponGoList = GameObjectPool.Instance.FindComponent<WeaponGoList> ("_UI");
		string textureType = weaponGoList.weaponInfo.GetUpPriceType (weaponGoList.currentPart);
		this.Items = ShooterData.Instance.GetPartFragMission (textureType);

		base.Reset ();

	}

	public override void ResetView (int index, GameObject view)
	{

		Jalrinor.Excel.MissionInfo missionInfo = GetItem (index);

		if (missionInfo != null) {

			view.SetActiveRecursively (true);

			UILabel missionDetail = GetViewComponent<UILabel>(view, "missiondialog_text3");
			missionDetail.text = "Chapter" + missionInfo.mission_group;
			// The chapter label is filled but kept disabled, so only the mission name is seen.
			missionDetail.enabled = false;

			UILabel missionName = GetViewComponent<UILabel> (view, "missiondialog_text4");
			missionName.text = missionInfo.name;

			NGUIClick missionBtn = GetViewComponent<NGUIClick> (view, "missiondialog_btn01");
            // Clearing first keeps a rebuilt row from collecting several OnClick handlers.
            missionBtn.ClearListener();
			missionBtn.obj = missionInfo;
			missionBtn.onClick += OnClick;

		} else {
			view.SetActiveRecursively (false);
		}
	}

	#region EVENT_RESPONSE
	
	/// <summary>
	/// Runs the same launch steps as MissionInfoAdapter.OnMissionClick, except that
	/// ShooterUIManager.Last is called before moving to STATE_READY. Unavailable missions and a
	/// null payload are ignored.
	/// </summary>
	private void OnClick(GameObject go, object obj) {
		
		if (obj != null) {
			
			MissionInfo missionInfo = (MissionInfo)obj;
			bool enable = missionInfo.IsAvailable();
			
			if (enable) {

				Singleton<GameContext>.Instance.tmp_current_mission = missionInfo.ID;
				PlayingSceneParam param = new PlayingSceneParam();
				param.missionInfo = missionInfo;
				Jalrinor.Scenes.SceneManager.Instance.SetSceneParam("ShooterPlaying", param);

				SingletonScript<ShooterUIManager>.Instance.Last();
				SingletonScript<ShooterUIManager>.Instance.Next("STATE_READY", missionInfo);
				

			}
		}
		
	}
	#endregion

}
