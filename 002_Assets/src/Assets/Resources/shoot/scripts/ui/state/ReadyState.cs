/*
 * Main UI state for the pre-mission ready panel. Reset refreshes the panel's adapters and may then
 * divert to one dialog. After an odd-numbered failure it shows a lose guide: a stronger unowned
 * weapon, a weapon upgrade, or a paid skill. Otherwise it offers a special sale on the tried
 * weapon, or announces a stronger newly unlocked weapon. Each dialog branch sets IsAvailable
 * before calling ChangeState. LastState sends the back step to the level state when the panel was
 * reached from loading.
 */
using UnityEngine;
using System.Collections;

public class ReadyState:AbsShooterMainCoroutineUIState
{
		public override void Reset (Jalrinor.UI.AbsUIState fromState, params object[] messages)
		{
				if (SysInfoManager.IsSysLevelHigh && Application.loadedLevelName.Equals ("ShooterMain")) {
						GameObjectPool.Instance.FindComponent<CollectionCount> ("CollectionCountReady").Reset ();
				}
				
				// GetComponents returns every WeaponAdapter on "_UI", so each one is reset, not
				// only the first.
				GameObject panel = GameObjectPool.Instance.Find ("_UI");
				WeaponAdapter[] adpaters = panel.GetComponents<WeaponAdapter> ();
				foreach (WeaponAdapter adpater in adpaters) {
						adpater.Reset ();
				}
				GameObjectPool.Instance.FindComponent<ReadyAdapter> ("_UI").Reset ();
		
				
				// sceneParam.missionInfo is dereferenced below with no check, so the playing scene
				// param must be set before this state resets.
				PlayingSceneParam sceneParam = ShooterSceneParam.GetSceneParam<PlayingSceneParam> ("ShooterPlaying");
				
				
				MainSceneParam mainSceneParam = ShooterSceneParam.GetSceneParam<MainSceneParam> ("ShooterMain");
				MissionInfo lastMissionInfo = ShooterData.Instance.GetLastMissionInfo (sceneParam.missionInfo.ID);
				// Type 5 missions get none of the dialogs below; only the tutorial check at the
				// end still runs for them.
				if (sceneParam.missionInfo.type != 5) {
						WeaponInfo lastFailedWeaponInfo = ShooterData.Instance.GetTriedWeaponInfo (sceneParam.missionInfo);	

						// The lose guide needs all of these: the flag not yet set, no win, the
						// main scene opened on the ready state, a previous mission other than the
						// first, and an odd failure count. For example tmp_failed 1 gives (1-1)%2
						// = 0 and shows, 2 gives 1 and skips, and 3 shows again.
						if (!GameContext.Instance.tmp_failed_showed && !GameContext.Instance.og_win &&
								(mainSceneParam.uiStateName == "STATE_READY") &&
								!lastMissionInfo.ID.Equals ("MissionInfo_01") && GameContext.Instance.tmp_failed > 0 
								&& (GameContext.Instance.tmp_failed - 1) % 2 == 0) {
								// The flag is set before any dialog is picked, so a later Reset
								// skips the lose guide until something clears it.
								GameContext.Instance.tmp_failed_showed = true;
								// On about half of the rolls a weapon offer is tried first. If the
								// roll fails or no weapon case matches, control falls through to
								// the skill offer.
								if(UnityEngine.Random.value < 0.5f)
								{
										WeaponInfo notOwnedWeaponInfo = ShooterData.Instance.GetNotOwnedWeapon();
										WeaponInfo lastWeaponInfo1 = ShooterData.Instance.Weapon1();
										WeaponInfo lastWeaponInfo2 = ShooterData.Instance.Weapon2();
										if(notOwnedWeaponInfo != null)
										{
												// An unowned weapon qualifies only if it shares a
												// type with Weapon1 or Weapon2 and its power_init
												// exceeds that weapon's current power.
												if((notOwnedWeaponInfo.type == lastWeaponInfo1.type && notOwnedWeaponInfo.power_init > lastWeaponInfo1.power)
												|| (notOwnedWeaponInfo.type == lastWeaponInfo2.type && notOwnedWeaponInfo.power_init > lastWeaponInfo2.power))
												{
														this.IsAvailable = true;
														// OK closes the dialog through the manager's Last
														// and opens the weapon state for this weapon; the
														// other button only closes it. The return also skips
														// the tutorial arrow check below.
														ChangeState ("STATE_LOSE_GUIDE1", new TipsDialog.Message (notOwnedWeaponInfo.icon_id, 
																"Try Advanced Weapons", "Failed? Never mind!\nAdvanced weapons sale in shop!", "OK", string.Empty, delegate() {
																Cs.SingletonScript<ShooterUIManager>.Instance.Last ();
																ChangeState ("STATE_WEAPON", notOwnedWeaponInfo);
														}, delegate() {
																Cs.SingletonScript<ShooterUIManager>.Instance.Last ();
														}));
														
														return;
												}
										}
										// Weapon1 is checked before Weapon2, so at most one
										// upgrade dialog appears.
										if(lastWeaponInfo1.IsUpdatable())
										{
												this.IsAvailable = true;
												ChangeState ("STATE_LOSE_GUIDE1", new TipsDialog.Message (lastWeaponInfo1.icon_id, 
												"Immediately Upgrade", "Failed? Never mind!\nTry upgrade your weapons!", "OK", string.Empty, delegate() {
														Cs.SingletonScript<ShooterUIManager>.Instance.Last ();
														ChangeState ("STATE_WEAPON", lastWeaponInfo1);
												}, delegate() {
														Cs.SingletonScript<ShooterUIManager>.Instance.Last ();
												}));
												
												return;
										}
										if(lastWeaponInfo2.IsUpdatable())
										{
												this.IsAvailable = true;
												ChangeState ("STATE_LOSE_GUIDE1", new TipsDialog.Message (lastWeaponInfo2.icon_id, 
												"Immediately Upgrade", "Failed? Never mind!\nTry upgrade your weapons!", "OK", string.Empty, delegate() {
														// In this branch OK closes with BackState, not with
														// the manager's Last as in the Weapon1 branch.
														BackState (); ChangeState ("STATE_WEAPON", lastWeaponInfo2);
												}, delegate() {
														Cs.SingletonScript<ShooterUIManager>.Instance.Last ();
                }));
												
												return;
										}
								}
								// Random.Range with int bounds excludes the upper bound, so count
								// is 1, 2 or 3. The price shown is count times price_count; for
								// example count 2 with price_count 50 shows "100". The dialog
								// names the skill by the first word of its name.
								SkillInfo skillInfo = ShooterData.Instance.RandomBuySkill ();
								int count = Random.Range (1, 4);
								ItemInfo skillItemInfo = ShooterData.Instance.GetItemInfo (skillInfo.ID);
								ItemInfo costItemInfo = ShooterData.Instance.GetCostItemInfo (skillInfo.ID);
								this.IsAvailable = true;
								// The quantity label is written directly before the state change,
								// since the dialog message carries only the price.
								GameObjectPool.Instance.FindComponent<UILabel> ("loseguide_dialog_txt03").text = "X" + count;
								ChangeState ("STATE_LOSE_GUIDE", new TipsDialog.Message (skillInfo.icon, 
	                            "Emergency Support", string.Format ("Failed? Never mind!\nTry to use {0} take revenge!", skillInfo.name.Split (' ') [0]), 
										string.Empty + count * skillItemInfo.price_count, costItemInfo.icon, delegate() {
										// The support purchase counter rises by count and the
										// dialog closes only inside the BuyItemInfo callback;
										// cancelling just closes it.
										ShooterData.Instance.BuyItemInfo (skillItemInfo, count, delegate(Jalrinor.Excel.ItemInfo info) {
												GameContext.Instance.st_support_purchased += count;
												Cs.SingletonScript<ShooterUIManager>.Instance.Last ();
										});
								}, delegate() {
										Cs.SingletonScript<ShooterUIManager>.Instance.Last ();
								}));
						} else if (lastFailedWeaponInfo != null && !lastFailedWeaponInfo.isOwned) {
								//显示特价武器
								this.IsAvailable = true;
								// The adapter receives the sale item built by the weapon
								// assembler, while the state change receives the weapon itself.
								GameObjectPool.Instance.FindComponent<SpecialSaleAdapter> ("SpecialSaleAdapter").item = 
										Cs.SingletonScript<WeaponAssembler>.Instance.AddSpecialSale (lastFailedWeaponInfo);
								ChangeState ("STATE_SPECIALSALE", lastFailedWeaponInfo);
						} else {
								// A new unlock is announced only if it beats Weapon1 or Weapon2 by
								// the same type and power rule used for unowned weapons.
								WeaponInfo newWeaponInfo = ShooterData.Instance.GetNewUnlock ();
								WeaponInfo lastWeaponInfo1 = ShooterData.Instance.Weapon1();
								WeaponInfo lastWeaponInfo2 = ShooterData.Instance.Weapon2();
								if (newWeaponInfo != null) {
										if ((newWeaponInfo.type == lastWeaponInfo1.type && newWeaponInfo.power_init > lastWeaponInfo1.power)
										|| (newWeaponInfo.type == lastWeaponInfo2.type && newWeaponInfo.power_init > lastWeaponInfo2.power))
										{
												this.IsAvailable = true;
												// The new-unlock flag is cleared and saved before
												// the dialog opens, so the weapon is not announced
												// again on the next Reset.
												newWeaponInfo.isNewUnlock = false;
												newWeaponInfo.limit_unlocked = true;
												ShooterData.Instance.Update<WeaponInfo> (newWeaponInfo);
												ChangeState ("STATE_TIPS", new TipsDialog.Message (newWeaponInfo.icon_id, 
                                                    "UNLOCK NEW WEAPON", "New Arrival!", "CHECK", string.Empty, delegate() {
														this.BackState ();
														ChangeState ("STATE_WEAPON", newWeaponInfo);
												}, delegate() {
														this.BackState ();
												}));
										}
								}
						}
				}
						
		
				//第一次重开跳转教程
				if (GameContext.Instance.tutorials_mission && !GameContext.Instance.tutorials_start) {
						// Setting the flag makes the arrow appear once. A branch above that
						// returns early skips this check for that Reset.
						GameContext.Instance.tutorials_start = true;
						Cs.SingletonScript<UIGuider>.Instance.ShowArrowDuplicate ("ready_01_start01", UIGuider.ArrowDirection.TopLeft);
				}
		}
	
		public override IEnumerator Suppress (Jalrinor.UI.AbsUIState state, params object[] messages)
		{
				// The same refreshes as in Reset run before the base suppress coroutine.
				GameObjectPool.Instance.FindComponent<ReadyAdapter> ("_UI").Reset ();
				if (SysInfoManager.IsSysLevelHigh && Application.loadedLevelName.Equals ("ShooterMain")) {
						GameObjectPool.Instance.FindComponent<CollectionCount> ("CollectionCountReady").Reset ();
				}
				yield return base.Suppress (state, messages);

		}
		
		public override string Key ()
		{
				return "STATE_READY";
		}
	
		public override string GoName ()
		{
				return "ready_01panel";
		}	
	
		public override Jalrinor.UI.AbsUIState LastState {
				get {
						// Key() returns "STATE_READY" here, so the inner check always passes. The
						// back target becomes "STATE_LEVEL" whenever the previous state is null or
						// one of the two loading states.
						if (base.LastState == null || base.LastState.Key () == "STATE_LOADING" || base.LastState.Key () == "STATE_LOADING_MISSION") {
								if (this.Key () != "STATE_MAIN") {
										return Cs.SingletonScript<ShooterUIManager>.Instance.Get ("STATE_LEVEL");
								}
						}
						return base.LastState;
				}
		}
		
}
