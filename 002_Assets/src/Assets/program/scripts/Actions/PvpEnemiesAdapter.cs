/*
 * Fills the PvP opponent list from server responses and starts a PvP match when a row's fire
 * button is tapped. OnRecv passes each response to Reset, which keeps the player's own record in
 * playerInfo, copies and sorts the enemies, and redraws the rows through ResetView. OnFireClick
 * builds a PvP MissionInfo on the spot with a randomly picked available scene. It hands that
 * mission, with both player records, to the playing scene.
 */
using UnityEngine;
using Jalrinor.UI;

using Google.ProtocolBuffers;

using com.veltevia.gameserver.shooter;
using Jalrinor.Cs;
using Jalrinor.Scenes;
using Jalrinor.Mission;
using Jalrinor.Excel;
using System.Collections.Generic;
using System.Linq;

public class PvpEnemiesAdapter : AbsListAdapter<ShooterResponse.Types.ShooterUser> {
	ShooterResponse.Types.ShooterUser playerInfo;

	void Start(){
		ShooterClientPool.Instance.onRecv += OnRecv;
	}

	void OnDestroy(){
		ShooterClientPool.Instance.onRecv -= OnRecv;
	}
	
	public void Reset(ShooterResponse response){
		if (response == null) {
			return;
		}
		// Only add/update, refresh and fight responses are drawn, and only while a PvP-related
		// state or the pvppanel is showing.
		if (response.Code == ShooterClientPool.ADD_OR_UPDATE_USER || response.Code == ShooterClientPool.REFRESH_USER || response.Code == ShooterClientPool.FIGHT) {
			if("STATE_NET".Equals(ShooterUIManager.Instance.currentStateName) || 
			   "STATE_PVP".Equals(ShooterUIManager.Instance.currentStateName) || 
			   "STATE_PVP_SHOP".Equals(ShooterUIManager.Instance.currentStateName) || 
			   "STATE_PVP_REWARDED".Equals(ShooterUIManager.Instance.currentStateName)||
			   GameObjectPool.Instance.Find("pvppanel").gameObject.active){
				playerInfo = response.Player;
				Items = response.Enemies.EnemiesList.ToList();
				// Enemies with a negative rank come first and compare equal among themselves. The
				// rest follow by ascending rank; for example, ranks 5, -1, 2 become -1, 2, 5.
				Items.Sort((r1, r2)=>{
					return r1.Rank >= 0 ? (r2.Rank >= 0 ? (int)(r1.Rank - r2.Rank) : 1) : r2.Rank < 0 ? 0 : -1;
				});
				Reset ();
			}

		}
	}

	static string[]  sScenes = new string[]{
		"Terrain_Cargo_1-Cargo_3",
		"Terrain_Cargo_1-Cargo_4",
		"Terrain_Cargo_2-Cargo_1",
		"Terrain_Cargo_2-Cargo_2",
		"Terrain_City_1-City_3",
		"Terrain_City_1-City_4",
		"Terrain_City_2-City_1",
		"Terrain_City_2-City_2",
		"Terrain_Desert_1-Desert_1",
		"Terrain_Desert_1-Desert_2",
		"Terrain_Desert_2-Desert_3",
		"Terrain_Desert_2-Desert_4",
		"Terrain_Station_1-Station_1",
		"Terrain_Station_1-Station_2",
		"Terrain_Station_2-Station_3",
		"Terrain_Station_2-Station_4",
	};
	
	/// <summary>
	/// Loaded from ShooterData on the first SceneExist call and kept for all later calls.
	/// </summary>
	static List<MissionGroup> missionGroups = null;
	static string GetScene(){
		// Float Random.Range can return its max, so the 0.01 trim keeps the cast index below
		// Length. With 16 scenes the max is 15.99, which gives index 15 at most.
		string ret = sScenes[(int)Random.Range (0, sScenes.Length - 0.01f)];
		string[] scenes = System.Array.FindAll (sScenes, SceneExist);
		// A new pick is drawn from the available scenes only if the first pick is missing. If no
		// scene is available, the first pick is returned anyway.
		if (!SceneExist (ret) && scenes.Length > 0) {
			ret = scenes[(int)Random.Range (0, scenes.Length - 0.01f)];
		}
		return ret;
	}
	/// <summary>
	/// A scene counts as present by default. When it has an asset bundle name, the last mission
	/// group whose download_urls contain it decides the result, through isDownloaded.
	/// </summary>
	static bool SceneExist(string sceneName){
		bool ret = true;
		if(missionGroups == null){
			missionGroups = ShooterData.Instance.SelectAll<MissionGroup>();
		}
		var bundleName = AssetBundleLoader.Instance.GetAssetBundleNameWithExt(sceneName);
		if(!string.IsNullOrEmpty(bundleName)){
			for(int i = 0; i < missionGroups.Count; i ++){
				var group = missionGroups[i];
				if (group.download_urls.Contains(sceneName)) {
					ret = group.isDownloaded();
				}
			}
		}
		return ret;
	}

	/// <summary>
	/// Carries the row index and the enemy to OnFireClick through the button's obj.
	/// </summary>
	public class Info{
		public int index;
		public ShooterResponse.Types.ShooterUser enemy;
	}
	
	private void OnFireClick(GameObject go, object obj){
		try{
			var info = (Info)obj;
			MissionInfo missionInfo = new MissionInfo ();
			missionInfo.ID = "MissionInfo_Pvp";
			missionInfo.name = "MissionInfo_Pvp";
			missionInfo.night_vision = false;
			missionInfo.mission_scene = GetScene();
			missionInfo.energy_cost = 3;
			missionInfo.time = 240;
			missionInfo.type = 5;
			missionInfo.win_trigger = string.Empty;
			missionInfo.lose_trigger = string.Empty;
			missionInfo.win_settlement = string.Empty;
			missionInfo.tasks = "TaskInfo_28,TaskInfo_29,TaskInfo_30";
			missionInfo.Init ();
			
			// The mission ID goes into GameContext before the scene parameters are set and the UI
			// moves to STATE_READY.
			GameContext.Instance.tmp_current_mission = missionInfo.ID;
			var param = new PlayingSceneParam ();
			param.missionInfo = missionInfo;
			param.playerInfo = playerInfo;
			param.enemyInfo = info.enemy;
			SceneManager.Instance.SetSceneParam ("ShooterPlaying", param);
			
			SingletonScript<ShooterUIManager>.Instance.Next("STATE_READY", new object[]{missionInfo});

			Jalrinor.Cs.Singleton<FlurryLogger>.Instance.PVP_Enemy_Level(info.index);
		}catch(System.Exception e){
			Dev.Log.E (e);
		}
	}

	private void OnRecv(ShooterResponse response){
		Reset (response);
	}
	
	public override void ResetView (int index, GameObject view){
		var item = GetItem(index);
		if (item != null) {
			var weapon1 = ShooterData.Instance.GetWeaponInfo (item.Weapon1);
			var weapon2 = ShooterData.Instance.GetWeaponInfo (item.Weapon2);
			NGUIRes.SetText (GetViewComponent<UILabel> (view, "pvp_enemyname1"), string.Format ("Name:{0}", item.Name));
			// Ranks are zero-based, so rank 0 shows as "#1". Negative ranks and ranks above 999999
			// show as "999999+".
			NGUIRes.SetText (GetViewComponent<UILabel> (view, "pvp_enemylv1"), string.Format ("#{0}", item.Rank >= 0 && item.Rank <= 999999 ? (item.Rank + 1).ToString () : "999999+"));
			NGUIRes.SetText (GetViewComponent<UILabel> (view, "pvp_enemyrank1"), string.Format ("Score:{0}", item.Score));
			// Power is the sum of both enemy weapons' power, as found in local weapon data.
			NGUIRes.SetText (GetViewComponent<UILabel> (view, "pvp_enemypower1"), string.Format ("Power:{0}", weapon1.power + weapon2.power));
			NGUIRes.SetText (GetViewComponent<UILabel> (view, "pvp_enemyreward1/pvp_enemyreward1Text"), string.Format ("+{0}", item.MedalReward.ToString ()));
			NGUIRes.SetIcon(GetViewComponent<UISprite> (view, "pvp_enemyicon1"), ShooterData.GetMilitaryIcon(item.Rank), true);
			
			var info = new Info ();
			info.index = index;
			info.enemy = item;
			var btn = GetViewComponent<NGUIClick> (view, "pvp_enemyfire1/pvp_enemyfire1Button");
			// Listeners are cleared first, so redrawing the same view does not stack click
			// handlers.
			btn.ClearListener ();
			btn.obj = info;
			btn.onClick += OnFireClick;
			// The revenge label shows only when this enemy's public ID is in the player's
			// challenger list.
			if (playerInfo.HasChallengers && playerInfo.Challengers.Contains (item.PublicId)) {
				GetViewComponent<UILabel> (view, "pvp_enemyreward1/pvp_Revenge01").enabled = true;
			} else {
				GetViewComponent<UILabel> (view, "pvp_enemyreward1/pvp_Revenge01").enabled = false;
			}
		}
	}
}
