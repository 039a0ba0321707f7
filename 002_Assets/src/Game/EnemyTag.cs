/*
 * Drives the on-screen tag for an enemy combatant. The constructor looks up named child widgets
 * and sets up the scan tween. The Enabled setter decides how showing the tag plays out. A
 * scannable tag first runs a scan bar, and a delayed callback then raises onPreScanned, clears
 * scannability and re-enables the tag. Other tags stay shown for a short countdown that Update
 * lowers each frame, switching the tag off once it drops below zero.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;

public class EnemyTag : TeammateTag {

	/// <summary>
	/// Seconds a plain tag stays shown after each enable, and also the scan length on lower system
	/// levels.
	/// </summary>
	private const float ENABLED_TIME = 0.1F;

	public AbsCombatantController acc;
	public bool isScannable;
	public UISprite scanning;
	public UISprite scanningBg;
	public UILabel scanningTxt;
	public TweenProgress scanningProgress;

	public bool isShowTagetTag;
	public UISprite target;
	public UISprite loadBg;
	public UISprite loadProgress;
	public UILabel loadTime;

	public float enabledTime = 0;

	private AIInfo aiInfo;

	/// <summary>
	/// The tag whose Enabled was set most recently, shared by every EnemyTag so that setting a new
	/// tag can switch off a previous scannable one.
	/// </summary>
	private static EnemyTag oldEnabledTag;

	public event System.Action<EnemyTag> onPreScanned;

	public EnemyTag(AbsCombatantController acc, Camera camera, Transform worldTrans, GameObject go, Jalrinor.Excel.CharacterInfo characterInfo, AIInfo aiInfo, bool isScannable, bool isShowTagetTag)
		: base(acc, camera, worldTrans, go, characterInfo) {
		this.acc = acc;
		this.aiInfo = aiInfo;
		this.isScannable = isScannable;

		scanning = go.transform.Find("scanning_progress").GetComponent<UISprite>();
		scanningBg = go.transform.Find("scanning_progress_bg").GetComponent<UISprite>();
		scanningTxt = go.transform.Find("scanning_progress_txt").GetComponent<UILabel>();
		scanningProgress = go.transform.Find("scanning_progress").GetComponent<TweenProgress>();

		target = go.transform.Find("enemy_info_02_enemytarget01").GetComponent<UISprite>();

		this.isShowTagetTag = isShowTagetTag;
		loadBg = go.transform.Find("load_bg").GetComponent<UISprite>();
		loadProgress = go.transform.Find("load_progress").GetComponent<UISprite>();
		loadTime = go.transform.Find("load_time").GetComponent<UILabel>();
		if(isShowTagetTag) {
			// An AI tag containing "Target" gets the target_01 sprite; every other tag gets
			// target_02.
			if(aiInfo.tag.Contains("Target")) {
				target.spriteName = "target_01";
			} else {
				target.spriteName = "target_02";
			}
		}

		scanningProgress.from = 0f;
		scanningProgress.to = 1f;
		// On a high system level the scan bar fills over 2 seconds; otherwise the scan finishes
		// after ENABLED_TIME.
		if(SysInfoManager.IsSysLevelHigh) {
			scanningProgress.duration = 2f;
		} else {
			scanningProgress.duration = ENABLED_TIME;
		}

		scanning.fillAmount = 0f;
		enemyName.text = characterInfo.name;
		NGUIRes.SetIcon(enemyIcon, characterInfo.icon);
	}

	public void Reset() {
		if(isShowTagetTag) {
			if(aiInfo.tag.Contains("Target")) {
				target.spriteName = "target_01";
			} else {
				target.spriteName = "target_02";
			}
		}
		enemyName.text = characterInfo.name;
		NGUIRes.SetIcon(enemyIcon, characterInfo.icon);
	}

	public override bool Enabled {
		get {
			return _enabled;
		}
		set {
			// Hostage tags ignore every assignment and keep their current state.
			if("Hostage".Equals(characterInfo.type)) {
				return;
			}
			// TNT tags accept only true, and the 99999 countdown keeps them shown indefinitely;
			// false is ignored.
			if("TNT".Equals(characterInfo.type)) {
				if(value) {
					_enabled = value;
					CheckEnabled();
					if(_enabled) {
						enabledTime = 99999f;
						Update();
					}
				}
				return;
			}

			// 使之同一个远程目标只启动1个状态，有这个则会停掉上一个，如果是下一个，则暂时会保留有且只有1个状态可以是激活状态
			if(oldEnabledTag != null && oldEnabledTag != this && oldEnabledTag.isScannable) {
				oldEnabledTag.Enabled = false;
			}
			oldEnabledTag = this;

			if(isScannable && value != false) {
				if(uiPanel != null) {
					if(uiPanel.alpha < 1f) {
						uiPanel.alpha = 1f;
					}
					if(!uiPanel.enabled) {
						uiPanel.enabled = true;
					}
					if(!uiPanel.gameObject.active) {
						uiPanel.gameObject.SetActiveRecursively(true);
					}
				}
				if(uiWidget != null) {
					if(uiWidget.gameObject.active != value) {
						uiWidget.gameObject.SetActiveRecursively(value);
					}
					uiWidget.enabled = value;
				}
				if(!scanning.enabled) {
					scanning.enabled = true;
					scanningBg.enabled = true;
					scanningTxt.enabled = true;
					// Starting the tween from the current fill lets an interrupted scan resume
					// where the bar stopped.
					scanningProgress.from = scanning.fillAmount;
					scanningProgress.ResetToBeginning();
					scanningProgress.enabled = true;


					// The callback acts only if the scan is still running, because a false
					// assignment in the meantime hides the scanning sprite. It clears isScannable
					// first, so the nested Enabled = true takes the plain branch and starts the
					// ENABLED_TIME countdown.
					SingletonScript<Handler>.Instance.HandleDelay((Handler.Message message) => {
						if(scanning.enabled) {
							if(onPreScanned != null) {
								onPreScanned(this);
							}

							isScannable = false;
							Enabled = true;

							scanning.enabled = false;
							scanningBg.enabled = false;
							scanningProgress.enabled = false;
							scanningTxt.enabled = false;
						}
					}, scanningProgress.duration);
				}
			} else if(isScannable && !value) {
				if(scanning != null && scanning.enabled) {
					scanning.enabled = false;
					scanningBg.enabled = false;
					scanningProgress.enabled = false;
					scanningTxt.enabled = false;
				}
				_enabled = value;
				CheckEnabled();
			} else {
				_enabled = value;
				CheckEnabled();
				if(_enabled) {
					enabledTime = ENABLED_TIME;
					Update();
				}
			}
		}
	}

	public override void Update() {
		// For example, with ENABLED_TIME 0.1 and DeltaTime 0.03, the countdown goes 0.07, 0.04,
		// 0.01, then -0.02, which switches the tag off on the fourth update.
		enabledTime -= SingletonScript<GameManager>.Instance.DeltaTime;
		if(enabledTime < 0 && Enabled) {
			Enabled = false;
		}
		base.Update();
	}

	public override void UpdateInfo() {
		base.UpdateInfo();
	}

	public override void SetUI(bool enabled) {
		base.SetUI(enabled);
		// The target marker follows overall UI visibility only when target tags are shown.
		if(isShowTagetTag && target.enabled != enabled) {
			target.enabled = enabled;
		}
	}
}
