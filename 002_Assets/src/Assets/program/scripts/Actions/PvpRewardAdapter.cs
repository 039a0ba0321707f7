/*
 * Shows the weekly PvP prize table and a countdown to the end of the current prize period. Reset
 * takes the prize list and the server times from a response and notes the local clock. Update adds
 * the local elapsed time to the server time to run the countdown. When the period ends, one
 * add-or-update request is sent if the PvP panel is open, and its answer returns the UI to
 * STATE_PVP and checks for rewards.
 */
using UnityEngine;
using Jalrinor.UI;

using Google.ProtocolBuffers;

using com.veltevia.gameserver.shooter;
using Jalrinor.Cs;
using System.Linq;

public class PvpRewardAdapter : AbsUITableListAdapter<ShooterResponse.Types.RewardInfo> {
	public long startTime;
	public long endTime;
	public long serverCurrentTime;
	public float tmpTime;
	public UILabel timeLeft;

	/// <summary>
	/// Keeps the end-of-period request to one send. Reset clears it when new times arrive.
	/// </summary>
	bool send = false;

	void Start(){
		ShooterClientPool.Instance.onRecv += OnRecv;
	}
	
	void OnDestroy(){
		ShooterClientPool.Instance.onRecv -= OnRecv;
	}

	void Update(){
		// Elapsed seconds are truncated before they are scaled by 1000, so 2.7 s adds 2000 to the
		// server time.
		var realStamp = serverCurrentTime + (long)(Time.realtimeSinceStartup - tmpTime) * 1000;
		timeLeft.text = string.Format ("ENDS IN: {0}", StringUtils.ToCountDown(endTime, realStamp));
		// An endTime of zero or less never triggers the request.
		if (endTime > 0 && realStamp >= endTime && !send) {
			send = true;
			if(GameObjectPool.Instance.Find("pvppanel").gameObject.active){
				var callback = new System.Action<ShooterResponse>(response=>{
					SingletonScript<ShooterUIManager>.Instance.Next("STATE_PVP");
					MainUIHandler.CheckReward(response);
				});
				SingletonScript<ShooterUIManager>.Instance.Next("STATE_NET", ShooterClientPool.Instance.AddOrUpdateUser(null), callback);
			}
		}
	}
	
	public void Reset(ShooterResponse response){
		if (response == null) {
			return;
		}
		if (response.Code == ShooterClientPool.REWARDED || response.Code == ShooterClientPool.ADD_OR_UPDATE_USER || response.Code == ShooterClientPool.REFRESH_USER || response.Code == ShooterClientPool.FIGHT) {
			Items = response.RewardInfos.RewardInfoList.ToList();
			// Prizes are ordered by ascending RankMax.
			System.Comparison<ShooterResponse.Types.RewardInfo> com = (r1, r2) => { return r1.RankMax - r2.RankMax; };
			Items.Sort (com);
			startTime = response.RewardInfos.StartTime;
			endTime = response.RewardInfos.EndTime;
			serverCurrentTime = response.RewardInfos.CurrentTime;
			// Local clock at the moment the server time arrived; Update measures elapsed time from
			// this value.
			tmpTime = Time.realtimeSinceStartup;
			send = false;
			base.Reset();
			uiTable.Reposition();
			// Outside the prize state, the rows are built but hidden.
			if(SingletonScript<ShooterUIManager>.Instance.currentStateName != "STATE_PVP_PRIZE"){
				for(int i = 0; i < views.Count; i ++){
					views[i].SetActiveRecursively(false);
				}
			}
		}
		
	}
	
	public override void ResetView (int index, GameObject view){
		var item = GetItem (index);
		NGUIRes.SetText (GetViewComponent<UILabel> (view, "weeklyprize_01_label01/weeklyprize_01_txt02"), item.Title);
		NGUIRes.SetText (GetViewComponent<UILabel> (view, "weeklyprize_01_prizetxt01"), item.Contents);
		NGUIRes.SetIcon(GetViewComponent<UISprite> (view, "weeklyprize_01_enemyicon1"), item.Icon, true);
		
		// Each row shows the first three rewards of its prize.
		ShooterResponse.Types.Reward reward1 = item.Rewards.GetReward (0);
		ShooterResponse.Types.Reward reward2 = item.Rewards.GetReward (1);
		ShooterResponse.Types.Reward reward3 = item.Rewards.GetReward (2);
		
		NGUIRes.SetIcon(GetViewComponent<UISprite> (view, "weeklyprize_01_panelprizeinof01/weeklyprize_01_prize01"), reward1.ItemIcon, true);
		NGUIRes.SetText (GetViewComponent<UILabel> (view, "weeklyprize_01_panelprizeinof01/weeklyprize_01_prizenub01"), reward1.ItemCount.ToString());
		
		NGUIRes.SetIcon(GetViewComponent<UISprite> (view, "weeklyprize_01_panelprizeinof02/weeklyprize_01_prize01"), reward2.ItemIcon, true);
		NGUIRes.SetText (GetViewComponent<UILabel> (view, "weeklyprize_01_panelprizeinof02/weeklyprize_01_prizenub01"), reward2.ItemCount.ToString());
		
		NGUIRes.SetIcon(GetViewComponent<UISprite> (view, "weeklyprize_01_panelprizeinof03/weeklyprize_01_prize01"), reward3.ItemIcon, true);
		NGUIRes.SetText (GetViewComponent<UILabel> (view, "weeklyprize_01_panelprizeinof03/weeklyprize_01_prizenub01"), reward3.ItemCount.ToString());
	}

	private void OnRecv(ShooterResponse response){
		Reset (response);
	}
}
