/*
 * Shows a browsable row of 3D weapon models with a detail panel for the selected weapon. Reset
 * fetches the weapon list from ShooterData, LoadAsync builds one model per entry, and
 * GotoWithoutDownload selects the one that was asked for. Goto and GotoWithoutDownload show only
 * the selected model, move the camera to it and call UpdateInfo. UpdateInfo fills the labels and
 * stat bars and picks which action panel to show (level up, delivery, buy, owned, special sale or
 * max), then the equip or lock state. Download, download-progress and timer events come in through
 * handlers registered in Start and removed in OnDestroy, and these handlers rebuild or refresh the
 * view.
 */
using System.Collections;
using System;
using UnityEngine;
using System.Collections.Generic;
using Jalrinor.Excel;
using Jalrinor.Events;
using Jalrinor.Net;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.GameObjects;
using UniRx;

/// <summary>
/// Description:拉动滚动枪
/// </summary>
public class WeaponGoList : AbsGameObjectList<WeaponInfo> {
	#region weaponInfo
	public UISprite typeIcon;
	/**武器类型*/
	public UILabel type;
	/**武器名称*/
	public UILabel name;
	/**威力*/
	public UILabel power;
	public UILabel powerMax;
	public UILabel deliveryTime;

	[Serializable]
	public class AttrView {
		/**属性值*/
		public UILabel valueLabel;
		public UILabel valueMaxLabel;
		public UILabel upLabel;
		public UILabel downLabel;
		public UISprite upSprite;
		public UISprite downSprite;
		/** 当前属性 */
		public UISprite prg1;
		/** 下个属性 */
		public UISprite prg2;
		/** 材料属性 */
		public UISprite prg3;
		public UISprite upgradable;
	}

	/** 攻击力属性 */
	public AttrView attView;
	/** 暴击属性 */
	public AttrView criView;
	/** 换弹属性 */
	public AttrView rldView;
	/** 精度属性 */
	public AttrView accView;

	public GameObject attCurrent;
	public GameObject criCurrent;
	public GameObject rldCurrent;
	public GameObject accCurrent;

	public NGUIDrag3D drag3d;

	/**装备按钮文字*/
	public UILabel equip;
	/**装备按钮*/
	public NGUIClick equipBtn;
	public UILabel equiped;
	public UISprite equipedBtn;
	public UISprite buyIcon;
	public UILabel buyLabel;
	public NGUIClick buyBtn;

	public UISprite lockBuyIcon;
	public UILabel lockBuyLabel;

	/**升级信息*/
	public UISprite levelUpIcon;
	public UILabel levelUpLabel;
	public UISprite levelUpOptionIcon;
	public UILabel levelUpOptionLabel;

	/**解锁界面*/
	public NGUIClick unlockBtn;
	public NGUIClick unlockBtn2;
	public UILabel lockedLabel;

	/**限时商品*/
	public UISprite specialIcon;
	public UILabel specialTime;
	public UILabel specialBefore;
	public UILabel specialAfter;
	public NGUIClick specialBtn;

	public GameObject lockedGo;
	public GameObject unlockGo;
	public GameObject levelUpGo;
	public GameObject deliveryGo;
	public GameObject buyGo;
	public GameObject ownedGo;
	public GameObject specialSaleGo;
	public GameObject maxGo;

	public GameObject next;
	public GameObject last;

	public UILabel partLabel;
	public UISprite partIcon;
	/** 当前编辑的部位 */
	public string currentPart;
	/** 上次重置的时间 */
	private float lastResetTime;

	/** 下载进度 */
	public GameObject downloadProgressGo;
	public UILabel downloadProgressLabel;
	public UISprite downloadProgress;
	/// <summary>
	/// Cached downloader for the selected weapon; UpdateInfo replaces it on every call, and
	/// UpdateProgress looks it up lazily when it is null.
	/// </summary>
	private IDownloader downloader;
	#endregion

	/// <summary>
	/// UTC time taken once per frame in Update, so both countdowns measure from the same instant.
	/// </summary>
	private DateTime now;
	/** 定时器时间 */
	private BgTimer.BgTimerItem specialItem;

	#region current
	/**武器信息*/
	public WeaponInfo weaponInfo;
	#endregion

	/// <summary>
	/// Helper object created on first use by RefreshC to turn the selected model's position into
	/// camera-local space.
	/// </summary>
	private GameObject tempGo;
	public Vector3 positionSpeed = Vector3.one;
	public Vector3 eulerSpeed = Vector3.one;
	/// <summary>
	/// Length in seconds of the RefreshC animation; t / time is the lerp factor, so this must not
	/// be zero.
	/// </summary>
	public float time = 1f;

	/// <summary>
	/// Label of the last stat that SetAttr drew in its upgradable form, together with that stat's
	/// current value and its "+delta" text.
	/// </summary>
	public UILabel nextValueLabel;
	public float currentValue;
	public string nextValue;

	static Color powerNormalColor = new Color32(246, 220, 151, 255);
	static Color normalColor = Color.white;
	static Color nextColor = Color.green;
	/// <summary>
	/// Subscribes to the download and timer events; OnDestroy removes the same handlers, so these
	/// two methods must stay paired.
	/// </summary>
	void Start() {
		DownloadManager.Instance.onFinish += OnDownloadFinish;
		DownloadManager.Instance.onProgress += OnDownloadProgress;
		
		EventManager.Instance.Register<BgTimer.BgTimerItem>(OnTimer);
	}

	void OnDestroy() {
		DownloadManager.Instance.onFinish -= OnDownloadFinish;
		DownloadManager.Instance.onProgress -= OnDownloadProgress;
		
		EventManager.Instance.Unregister<BgTimer.BgTimerItem>(OnTimer);
	}

	/// <summary>
	/// A timer whose session contains "WEAPON_SPECIAL" marks a special sale ending: the sale is
	/// removed and the list is rebuilt around the weapon shown now.
	/// </summary>
	void OnTimer(BgTimer.BgTimerItem item) {
		if(item.session.Contains("WEAPON_SPECIAL")) {
			SingletonScript<WeaponAssembler>.Instance.RemoveSpecialSale(item);
			Reset(weaponInfo);
		}
	}

	/// <summary>
	/// Reacts only to downloaders whose Id contains the selected weapon's ID. The body is posted to
	/// Unity's main thread through UniRx's dispatcher because it touches UI and scene objects.
	/// </summary>
	void OnDownloadFinish(IDownloader downloader) {
		if(weaponInfo != null && downloader != null && downloader.Id.Contains(weaponInfo.ID)) {
			MainThreadDispatcher.Post(() => {
				// Ready needs no message; a 404 or 403 state shows a network toast, and the
				// rebuild below runs in either case.
				switch(downloader.CurrentState) {
					case State.Ready:
						break;
					case State.Four04:
					case State.Four03:
						SingletonScript<UIToaster>.Instance.Toast("Network connect failed!");
						break;
				}
				WeaponInfo wi = GetItem(currentIndex);
				// Rebuilds only if the weapon at the current index is the one downloaded and at
				// least 2 realtime seconds have passed since the last such rebuild. For example,
				// two finish events 0.5 s apart cause one Reset.
				if(downloader != null && wi != null && downloader.Id.Contains(wi.ID)
					&& Time.realtimeSinceStartup - lastResetTime > 2) {
					lastResetTime = Time.realtimeSinceStartup;
					Reset(wi);
				}

				FlurryLogger.Instance.Download_Weapon(weaponInfo.ID, GameContext.Instance.st_install_day);
			});
		}
	}

	/// <summary>
	/// Progress events for the selected weapon are handled on the main thread, where the bar and
	/// the size label are redrawn.
	/// </summary>
	void OnDownloadProgress(IDownloader downloader) {
		if(weaponInfo != null && downloader.Id.Contains(weaponInfo.ID)) {
			MainThreadDispatcher.Post(() => {
				UpdateProgress();
			});
		}
	}

	public void UpdateProgress() {
		if(downloader == null) {
			downloader = DownloadManager.Instance.GetDownloader(weaponInfo.ID);
		}
		if(downloader != null) {
			downloadProgressLabel.text = StringUtils.ToSize(downloader.CurrentSize) + "/"
				+ StringUtils.ToSize(downloader.TotalSize);
			// Fill is the share of bytes done; for example 3 MB of 12 MB gives 0.25. The 1F factor
			// makes the division floating point.
			downloadProgress.fillAmount = downloader.CurrentSize * 1F / downloader.TotalSize;
		}
	}

	/// <summary>
	/// Rebuilding each TimeSpan from days, hours, minutes and seconds drops the fraction of a
	/// second, so ToString shows "1.02:03:04" and not "1.02:03:04.5000000".
	/// </summary>
	void Update() {
		now = DateTime.UtcNow;
		if(deliveryTime != null && SingletonScript<WeaponAssembler>.Instance.item != null) {
			TimeSpan ts = SingletonScript<WeaponAssembler>.Instance.item.time - now;
			ts = new TimeSpan(ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
			deliveryTime.text = ts.ToString();
		}

		if(specialItem != null) {
			TimeSpan ts = specialItem.time - now;
			ts = new TimeSpan(ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
			specialTime.text = ts.ToString();
		}
	}

	/**
	 * 重置
	 */
	public void Reset(WeaponInfo weaponInfo) {
		currentPart = string.Empty;
		items = ShooterData.Instance.GetWeaponInfos(weaponInfo);
		LoadAsync(()=>{
			GotoWithoutDownload(GetIndex(weaponInfo));
		});
	}

	/// <summary>
	/// Destroys the previous models and starts one asynchronous weapon creation per item. A counter
	/// goes down in every completion, including ones that produce no weapon, and callback runs when
	/// it reaches zero. With an empty list no creation starts, so callback is not called.
	/// </summary>
	public void LoadAsync(Action callback) {
		if(items != null) {
			if(gameObjects != null) {
				for(int i = 0; i < gameObjects.Length; i++) {
					Destroy(gameObjects[i]);
				}
			}
			gameObjects = new GameObject[items.Count];
			int totalCount = items.Count;
			for(int i = 0; i < items.Count; i++) {
				// j is a per-iteration copy, so each closure writes to its own slot in gameObjects
				// and does not share the loop variable.
				int j = i;
				WeaponInfo weaponInfo = GetItem(j);
				AbsWeapon.CreateWeapon(weaponInfo.ID, (AbsWeapon weapon) => {
					if(weapon != null && weapon.gameObject != null) {
						GameObject weaponGo = weapon.gameObject;
						weaponGo.name = "Weapon";
						// The model's "Dummy_Rotate" child is detached and made the model's
						// parent, then placed under this list. gameObjects therefore holds these
						// rotate nodes and not the weapon roots.
						Transform tParent = weaponGo.transform.Find("Dummy_Rotate");
						tParent.parent = null;
						weaponGo.transform.parent = tParent;
						GameObjectHelper.SetLayerRecursively(weaponGo, LayerMask.NameToLayer("Weapon"));
						tParent.transform.parent = transform;

						// Slots whose weapon failed to load stay null; Goto, GotoWithoutDownload
						// and RefreshC skip null entries.
						gameObjects[j] = tParent.gameObject;

						gameObjects[j].SetActiveRecursively(false);
					}

					totalCount--;
					if(totalCount == 0) {
						callback();
					}
				});
			}
		}
	}

	/**武器信息*/
	public void UpdateInfo() {
		// At index 0 only the next arrow shows, and at the last index only the last arrow. With a
		// single item, index 0 matches first, so the next arrow shows.
		if(currentIndex == 0) {
			next.SetActiveRecursively(true);
			last.SetActiveRecursively(false);
		} else if(currentIndex == gameObjects.Length - 1) {
			next.SetActiveRecursively(false);
			last.SetActiveRecursively(true);
		} else {
			next.SetActiveRecursively(true);
			last.SetActiveRecursively(true);
		}

		// While a part is being edited, only that part's marker is shown and drag rotation of the
		// model is turned off; with no part, all markers are hidden and dragging is enabled.
		switch(currentPart) {
			case "PART_ATT":
				attCurrent.SetActiveRecursively(true);
				criCurrent.SetActiveRecursively(false);
				rldCurrent.SetActiveRecursively(false);
				accCurrent.SetActiveRecursively(false);
				drag3d.enabled = false;
				break;
			case "PART_CRI":
				attCurrent.SetActiveRecursively(false);
				criCurrent.SetActiveRecursively(true);
				rldCurrent.SetActiveRecursively(false);
				accCurrent.SetActiveRecursively(false);
				drag3d.enabled = false;
				break;
			case "PART_RLD":
				attCurrent.SetActiveRecursively(false);
				criCurrent.SetActiveRecursively(false);
				rldCurrent.SetActiveRecursively(true);
				accCurrent.SetActiveRecursively(false);
				drag3d.enabled = false;
				break;
			case "PART_ACC":
				attCurrent.SetActiveRecursively(false);
				criCurrent.SetActiveRecursively(false);
				rldCurrent.SetActiveRecursively(false);
				accCurrent.SetActiveRecursively(true);
				drag3d.enabled = false;
				break;
			default:
				attCurrent.SetActiveRecursively(false);
				criCurrent.SetActiveRecursively(false);
				rldCurrent.SetActiveRecursively(false);
				accCurrent.SetActiveRecursively(false);
				drag3d.enabled = true;
				break;
        }

		WeaponInfo weaponInfo = GetCurrent();
		if(weaponInfo != null) {
			name.text = weaponInfo.name;
			// True only when a part is being edited and the weapon allows upgrading it. The bonus
			// is power_init times power_up_percent, truncated to an int; the 0.01 lifts results
			// such as 14.9999 to 15 before truncation. Example: 100 × 0.15 shows "power+15" in
			// green.
			if(IsUpdatable(currentPart, currentPart, weaponInfo)) {
				power.text = weaponInfo.power+"+"+(int)(weaponInfo.power_init * weaponInfo.power_up_percent + 0.01F);
				power.color = nextColor;
			} else {
				// Without an upgrade preview, the shown power is capped at powerMax.
				power.text = Mathf.Min(weaponInfo.power, weaponInfo.powerMax).ToString();
				power.color = powerNormalColor;
			}
			powerMax.text = "/" + weaponInfo.powerMax.ToString();
			// Types 1 and 2 set the name and icon; any other type leaves the previous text and
			// icon in place.
			switch(weaponInfo.type) {
				case 1:
					type.text = "Assault";
					NGUIRes.SetIcon(typeIcon, "UI/All0.gunstyle_01");
					break;
				case 2:
					type.text = "Sniper";
					NGUIRes.SetIcon(typeIcon, "UI/All0.gunstyle_02");
					break;
			}

			bool isAttUpdatable = IsUpdatable(currentPart, "PART_ATT", weaponInfo);
			bool isCriUpdatable = IsUpdatable(currentPart, "PART_CRI", weaponInfo);
			bool isRldUpdatable = IsUpdatable(currentPart, "PART_RLD", weaponInfo);
			bool isAccUpdatable = IsUpdatable(currentPart, "PART_ACC", weaponInfo);
			// The attack part uses dmgNext directly. For any other part, the damage gain is the
			// step in dmgExtraList from that part's level to the next, with both indices clamped
			// into the list. Only the edited part can be upgradable, so at most one term is
			// non-zero. Example: list [0,2,5] and criLevel 1 give dmg + 5 − 2; criLevel 2 gives 5
			// − 5 = 0.
			float dmgNext = !isAttUpdatable ? weaponInfo.dmg
				+ (isCriUpdatable ? weaponInfo.dmgExtraList[Mathf.Min(weaponInfo.dmgExtraList.Length - 1, Mathf.Max(0, weaponInfo.criLevel + 1))] - weaponInfo.dmgExtraList[Mathf.Min(weaponInfo.dmgExtraList.Length - 1, Mathf.Max(0, weaponInfo.criLevel))] : 0)
				+ (isRldUpdatable ? weaponInfo.dmgExtraList[Mathf.Min(weaponInfo.dmgExtraList.Length - 1, Mathf.Max(0, weaponInfo.rldLevel + 1))] - weaponInfo.dmgExtraList[Mathf.Min(weaponInfo.dmgExtraList.Length - 1, Mathf.Max(0, weaponInfo.rldLevel))] : 0)
				+ (isAccUpdatable ? weaponInfo.dmgExtraList[Mathf.Min(weaponInfo.dmgExtraList.Length - 1, Mathf.Max(0, weaponInfo.accLevel + 1))] - weaponInfo.dmgExtraList[Mathf.Min(weaponInfo.dmgExtraList.Length - 1, Mathf.Max(0, weaponInfo.accLevel))] : 0)
				: weaponInfo.dmgNext;

			// The attack bar previews a change whenever any part is upgradable, because each
			// part's upgrade can raise damage.
			SetAttr(isAttUpdatable || isCriUpdatable || isRldUpdatable || isAccUpdatable, weaponInfo.dmg, dmgNext, weaponInfo.dmgMax, GameContext.Instance.weapon_att_max, attView);
			SetAttr(isCriUpdatable, (int)weaponInfo.cri, (int)weaponInfo.criNext, (int)weaponInfo.criMax, GameContext.Instance.weapon_cri_max, criView);
			// Reload is shown as 100 divided by the reload value, with values of zero or below
			// treated as 1. Example: rld 2 shows 50, and rld 0 shows 100.
			SetAttr(isRldUpdatable, (int)(100F / (weaponInfo.rld > 0 ? weaponInfo.rld : 1)), (int)(100F / (weaponInfo.rldNext > 0 ? weaponInfo.rldNext : 1)), (int)(100F / (weaponInfo.rldMax > 0 ? weaponInfo.rldMax : 1)), GameContext.Instance.weapon_rld_max, rldView);
			SetAttr(isAccUpdatable, weaponInfo.acc, weaponInfo.accNext, weaponInfo.accMax, GameContext.Instance.weapon_acc_max, accView);

			// The first matching branch decides the action panel: parts under upgrade show the
			// delivery countdown, an editable part shows upgrade costs, owned weapons show the
			// owned or max panel, then special sale, and otherwise buy.
			if(SingletonScript<WeaponAssembler>.Instance.IsUpdating(weaponInfo) && SingletonScript<WeaponAssembler>.Instance.IsUpdating(currentPart)) {
				levelUpGo.SetActiveRecursively(false);
				deliveryGo.SetActiveRecursively(true);
				buyGo.SetActiveRecursively(false);
				ownedGo.SetActiveRecursively(false);
				specialSaleGo.SetActiveRecursively(false);
				maxGo.SetActiveRecursively(false);
			} else if(!string.IsNullOrEmpty(currentPart) && weaponInfo.IsUpdatable(currentPart)) {
				levelUpGo.SetActiveRecursively(true);
				deliveryGo.SetActiveRecursively(false);
				buyGo.SetActiveRecursively(false);
				ownedGo.SetActiveRecursively(false);
				specialSaleGo.SetActiveRecursively(false);
				maxGo.SetActiveRecursively(false);
				NGUIRes.SetIcon(levelUpIcon, ShooterData.Instance.GetItemInfo(weaponInfo.GetUpPriceType(currentPart)).icon);
				// Shows the player's count of the upgrade currency against the price, such as
				// "3/10".
				levelUpLabel.text
					= ShooterData.Instance.GetItemInfo(weaponInfo.GetUpPriceType(currentPart)).count
						+ "/" + weaponInfo.GetUpPrice(currentPart);
				NGUIRes.SetIcon(levelUpOptionIcon, ShooterData.Instance.GetItemInfo(weaponInfo.GetUpOptionPriceType(currentPart)).icon);
				levelUpOptionLabel.text
					= weaponInfo.GetUpOptionPrice(currentPart) + "";
			} else if(weaponInfo.isOwned && weaponInfo.IsUpdatable(currentPart)) {
				levelUpGo.SetActiveRecursively(false);
				deliveryGo.SetActiveRecursively(false);
				buyGo.SetActiveRecursively(false);
				ownedGo.SetActiveRecursively(true);
				specialSaleGo.SetActiveRecursively(false);
				maxGo.SetActiveRecursively(false);
			} else if(weaponInfo.isOwned && !string.IsNullOrEmpty(currentPart) && !weaponInfo.IsUpdatable(currentPart)) {
				levelUpGo.SetActiveRecursively(false);
				deliveryGo.SetActiveRecursively(false);
				buyGo.SetActiveRecursively(false);
				ownedGo.SetActiveRecursively(false);
				specialSaleGo.SetActiveRecursively(false);
				maxGo.SetActiveRecursively(true);
			} else if(weaponInfo.isOwned && string.IsNullOrEmpty(currentPart) && !weaponInfo.IsUpdatable(currentPart)) {
				levelUpGo.SetActiveRecursively(false);
				deliveryGo.SetActiveRecursively(false);
				buyGo.SetActiveRecursively(false);
				ownedGo.SetActiveRecursively(true);
				specialSaleGo.SetActiveRecursively(false);
				maxGo.SetActiveRecursively(false);
			} else if(weaponInfo.isSpecialSale) {
				// A special-sale weapon hides both equip buttons and binds the sale button to this
				// weapon. Re-binding clears old listeners first, so one click never fires twice.
				equip.enabled = false;
				equipBtn.gameObject.SetActiveRecursively(false);
				equiped.enabled = false;
				equipedBtn.gameObject.SetActiveRecursively(false);
				levelUpGo.SetActiveRecursively(false);
				deliveryGo.SetActiveRecursively(false);
				buyGo.SetActiveRecursively(false);
				ownedGo.SetActiveRecursively(false);
				specialSaleGo.SetActiveRecursively(true);
				maxGo.SetActiveRecursively(false);
				NGUIRes.SetIcon(specialIcon, ShooterData.Instance.GetItemInfo(weaponInfo.special_price_tye).icon);
				specialBefore.text = ShooterData.Instance.GetItemInfo(weaponInfo.ID).price_count + "";
				specialAfter.text = weaponInfo.special_price + "";
				specialBtn.ClearListener();
				specialBtn.obj = weaponInfo;
				specialBtn.onClick += OnSpecialClick;
				// Starts the special-sale countdown that Update draws each frame.
				specialItem = SingletonScript<BgTimer>.Instance.GetItem("WEAPON_SPECIAL" + weaponInfo.ID);
			} else {
				levelUpGo.SetActiveRecursively(false);
				deliveryGo.SetActiveRecursively(false);
				buyGo.SetActiveRecursively(true);
				ownedGo.SetActiveRecursively(false);
				specialSaleGo.SetActiveRecursively(false);
				maxGo.SetActiveRecursively(false);
				buyBtn.ClearListener();
				buyBtn.obj = weaponInfo;
				buyBtn.onClick += OnBuyClick;
			}

			// The buy and lock panels always get the weapon's cost icon and price, even when
			// hidden, so they are ready when shown.
			NGUIRes.SetIcon(buyIcon, ShooterData.Instance.GetCostItemInfo(weaponInfo.ID).icon);
			buyLabel.text = ShooterData.Instance.GetItemInfo(weaponInfo.ID).price_count + "";

			NGUIRes.SetIcon(lockBuyIcon, ShooterData.Instance.GetCostItemInfo(weaponInfo.ID).icon);
			lockBuyLabel.text = ShooterData.Instance.GetItemInfo(weaponInfo.ID).price_count + "";

			// The lock overlay is reset here, and only the last branch below shows it again.
			lockedGo.SetActiveRecursively(false);
			unlockGo.SetActiveRecursively(false);
			lockedLabel.enabled = false;
			if(weaponInfo.isEquiped) {
				equip.enabled = false;
				equipBtn.gameObject.SetActiveRecursively(false);
				equiped.enabled = true;
				equipedBtn.gameObject.SetActiveRecursively(true);
				// Each "upgradable" marker shows whether that part can be upgraded, whatever part
				// is being edited.
				attView.upgradable.enabled = weaponInfo.IsUpdatable("PART_ATT");
				criView.upgradable.enabled = weaponInfo.IsUpdatable("PART_CRI");
				rldView.upgradable.enabled = weaponInfo.IsUpdatable("PART_RLD");
				accView.upgradable.enabled = weaponInfo.IsUpdatable("PART_ACC");
			} else if(weaponInfo.isOwned) {
				equip.enabled = true;
				equipBtn.gameObject.SetActiveRecursively(true);
				equiped.enabled = false;
				equipedBtn.gameObject.SetActiveRecursively(false);
				equipBtn.ClearListener();
				equipBtn.obj = weaponInfo;
				equipBtn.onClick += OnEquipClick;
				attView.upgradable.enabled = weaponInfo.IsUpdatable("PART_ATT");
				criView.upgradable.enabled = weaponInfo.IsUpdatable("PART_CRI");
				rldView.upgradable.enabled = weaponInfo.IsUpdatable("PART_RLD");
				accView.upgradable.enabled = weaponInfo.IsUpdatable("PART_ACC");
			} else if((weaponInfo.limit_unlocked || weaponInfo.limit_level <= GameContext.Instance.player_level)
				&& !weaponInfo.isSpecialSale) {
				equip.enabled = false;
				equipBtn.gameObject.SetActiveRecursively(false);
				equiped.enabled = false;
				equipedBtn.gameObject.SetActiveRecursively(false);
				buyGo.SetActiveRecursively(true);
				attView.upgradable.enabled = false;
				criView.upgradable.enabled = false;
				rldView.upgradable.enabled = false;
				accView.upgradable.enabled = false;
			} else if(!weaponInfo.isSpecialSale) {
				lockedGo.SetActiveRecursively(true);
				unlockGo.SetActiveRecursively(true);
				lockedLabel.enabled = true;
				lockedLabel.text = "Lv."+weaponInfo.limit_level;
				unlockBtn.ClearListener();
				unlockBtn.obj = weaponInfo;
				unlockBtn.onClick += OnUnlockClick;
				unlockBtn2.ClearListener();
				unlockBtn2.obj = weaponInfo;
				unlockBtn2.onClick += OnUnlockClick;

				equip.enabled = false;
				equipBtn.gameObject.SetActiveRecursively(false);
				equiped.enabled = false;
				equipedBtn.gameObject.SetActiveRecursively(false);
				buyGo.SetActiveRecursively(false);
				attView.upgradable.enabled = false;
				criView.upgradable.enabled = false;
				rldView.upgradable.enabled = false;
				accView.upgradable.enabled = false;
			}

			// Shows the count of the weapon's cost item held against the amount needed, for
			// example "7/20" parts.
			if(weaponInfo.IsShowPart()) {
				partLabel.enabled = true;
				partIcon.enabled = true;
				ItemInfo weaponItemInfo = ShooterData.Instance.GetItemInfo(weaponInfo.ID);
				ItemInfo costItemInfo = ShooterData.Instance.GetItemInfo(weaponItemInfo.price);
				partLabel.text = costItemInfo.count + "/" + weaponItemInfo.price_count;
				NGUIRes.SetIcon(partIcon, costItemInfo.icon);
			} else {
				partLabel.enabled = false;
				partIcon.enabled = false;
			}

			// Refreshes the cached downloader; the progress group shows only while a downloader
			// exists for this weapon.
			downloader = DownloadManager.Instance.GetDownloader(weaponInfo.ID);
			if(downloader != null) {
				downloadProgressGo.SetActiveRecursively(true);
			} else {
				downloadProgressGo.SetActiveRecursively(false);
			}
		}
	}

	/**押下装备按钮*/
	public void OnEquipClick(GameObject go, object obj) {
		// There are two loadout slots. A weapon of the same type as the one in slot 1 replaces it,
		// and any other type goes to slot 2.
		if(obj != null) {
			WeaponInfo weaponInfo = (WeaponInfo)obj;
			WeaponInfo weaponInfo1 = ShooterData.Instance.GetWeaponInfo(GameContext.Instance.player_weapon1);
			if(weaponInfo.type == weaponInfo1.type) {
				GameContext.Instance.player_weapon1 = weaponInfo.ID;
			} else {
				GameContext.Instance.player_weapon2 = weaponInfo.ID;
			}
			UpdateInfo();
		}
	}

	/**押下购买按钮*/
	public void OnBuyClick(GameObject go, object obj) {
		if(obj != null) {
			WeaponInfo weaponInfo = (WeaponInfo)obj;
			// The purchase result arrives in a callback that marks the upgrade tutorial flag,
			// equips the weapon by type, plays a sound and logs the purchase.
			ShooterData.Instance.BuyItemInfo(weaponInfo.ID, 1, (itemInfo) => {
				GameContext.Instance.tutorials_upgrade = true;

				WeaponInfo weaponInfo1 = ShooterData.Instance.GetWeaponInfo(GameContext.Instance.player_weapon1);
				if(weaponInfo.type == weaponInfo1.type) {
					GameContext.Instance.player_weapon1 = weaponInfo.ID;
				} else {
					GameContext.Instance.player_weapon2 = weaponInfo.ID;
				}

				SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_levelup", false);

				FlurryLogger.Instance.Weapon_Purchase(weaponInfo.ID,
					GameContext.Instance.st_install_day,
					GameContext.Instance.st_mission_max,
					itemInfo.ID);
			});

			// UpdateInfo runs 0.2 s after the click, scheduled apart from the purchase callback.
			SingletonScript<Handler>.Instance.HandleDelay((msg) => {
				UpdateInfo();
			}, 0.2F);
		}
	}

	/**押下限时折扣按钮*/
	public void OnSpecialClick(GameObject go, object obj) {
		if(obj != null) {
			WeaponInfo weaponInfo = (WeaponInfo)obj;
			if(weaponInfo.isSpecialSale) {
				// The remaining sale time is read before the sale is removed, so the log gets the
				// hours that were left.
				ShooterData.Instance.BuySpecial(weaponInfo, (itemInfo) => {
					GameContext.Instance.tutorials_upgrade = true;


					WeaponInfo weaponInfo1 = ShooterData.Instance.GetWeaponInfo(GameContext.Instance.player_weapon1);
					if(weaponInfo.type == weaponInfo1.type) {
						GameContext.Instance.player_weapon1 = weaponInfo.ID;
					} else {
						GameContext.Instance.player_weapon2 = weaponInfo.ID;
					}
					SpecialSaleAdapter adapter = GameObjectPool.Instance.FindComponent<SpecialSaleAdapter>("SpecialSaleAdapter");
					TimeSpan ts = adapter.item.time - DateTime.UtcNow;
					SingletonScript<WeaponAssembler>.Instance.RemoveSpecialSale(adapter.item);
					UpdateInfo();

					FlurryLogger.Instance.LimitedOffer_Purchase(weaponInfo.special_price, ts.Hours, weaponInfo.ID);
				});
			}

			
			// As with buying, the panel is refreshed 0.2 s after the click, apart from the
			// purchase callback.
			SingletonScript<Handler>.Instance.HandleDelay((msg) => {
				UpdateInfo();
			}, 0.2F);
		}
	}

	/**押下解锁按钮*/
	public void OnUnlockClick(GameObject go, object obj) {
		if(obj != null) {
			WeaponInfo weaponInfo = (WeaponInfo)obj;
			ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(weaponInfo.limit_price_type);
			// Opens the unlock dialog. Confirm spends limit_price_count of the unlock currency,
			// equips the weapon by type and closes the dialog; cancel only closes it.
			SingletonScript<ShooterUIManager>.Instance.Next("STATE_UNLOCK", new object[] {
				new TipsDialog.Message("", 
					"EARLY UNLOCK", 
					string.Format("Unlock at player [00ff00]LEVEL {0}[-], or get it immediately with {1}[00ff00]{2}[-].",
					weaponInfo.limit_level, ShooterData.Instance.GetEmotionStr(itemInfo.icon), weaponInfo.limit_price_count),
					weaponInfo.limit_price_count + "", itemInfo.icon,
					()=> {
						ShooterData.Instance.UnlockWeaponInfo(weaponInfo, (itemInfo1) => {
							SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_unlock", false);
							WeaponInfo weaponInfo1 = ShooterData.Instance.GetWeaponInfo(GameContext.Instance.player_weapon1);
							if(weaponInfo.type == weaponInfo1.type) {
								GameContext.Instance.player_weapon1 = weaponInfo.ID;
							} else {
								GameContext.Instance.player_weapon2 = weaponInfo.ID;
							}
							SingletonScript<ShooterUIManager>.Instance.Last();
						});
						// Runs right after the unlock request is made, without waiting for its
						// callback.
						UpdateInfo();
					}, ()=> {
						SingletonScript<ShooterUIManager>.Instance.Last();
					}, false)
			});
		}
	}

	/**
	 * 根据索引从项目列表中获取武器信息
	 */
	public WeaponInfo GetItem(int index) {
		// Wraps the index by one list length, then clamps it to 0..Count. A result equal to Count
		// gives null. With 5 items: 5 maps to 0, −1 maps to 4, and 12 becomes 7, then 5, then
		// null.
		if(items == null)
			return null;
		if(index >= items.Count) {
			index -= items.Count;
		} else if(index < 0) {
			index += items.Count;
		}
		index = Math.Max(0, Math.Min(items.Count, index));
		return items == null ? null : (items.Count <= index || index < 0) ? null : items[index];
	}

	/**
	 * 获取当前武器信息
	 */
	public WeaponInfo GetCurrent() {
		return GetItem(currentIndex);
	}

	public int GetIndex(WeaponInfo weaponInfo) {
		// Returns −1 when there is no list or the weapon is not in it.
		return items != null ? items.IndexOf(weaponInfo) : -1;
	}

	public override GameObject Load(WeaponInfo t) {
		// Builds the model synchronously with the same Dummy_Rotate reparenting as LoadAsync and
		// returns the rotate node.
		GameObject weapon = AbsWeapon.CreateWeapon(t.ID).gameObject;
		
		weapon.name = "Weapon";
		Transform tParent = weapon.transform.Find("Dummy_Rotate");
		tParent.parent = null;
		weapon.transform.parent = tParent;
		GameObjectHelper.SetLayerRecursively(weapon, LayerMask.NameToLayer("Weapon"));
		tParent.transform.parent = transform;
		return tParent.gameObject;
	}

	public override void Goto(int index) {
		// Moving to another index clears the edited part. Staying on the same index keeps it.
		index = CalcIndex(index);
		if(currentIndex != index) {
			currentPart = string.Empty;
		}
		currentIndex = index;
		for(int i = 0; i < gameObjects.Length; i++) {
			GameObject go = gameObjects[i];
			if(go == null)
				continue;
			if(i == currentIndex) {
				go.SetActiveRecursively(true);
				// The camera copies the pose of the selected model's "Weapon/Camera_All" node, and
				// the drag handler is pointed at that model. This requires the model to have that
				// child.
				Transform cameraTransform = go.transform.Find("Weapon/Camera_All");
				goCamera.transform.position = cameraTransform.position;
				goCamera.transform.rotation = cameraTransform.rotation;
				GameObjectPool.Instance.FindComponent<NGUIDrag3D>("weapon_render").target = go.transform;
			} else {
				go.SetActiveRecursively(false);
			}
		}
		weaponInfo = GetItem(index);
		// While the weapon screen is current, its state's messages are replaced with the selected
		// weapon.
		if("STATE_WEAPON".Equals(SingletonScript<ShooterUIManager>.Instance.currentStateName)) {
			((WeaponState)SingletonScript<ShooterUIManager>.Instance.currentState).msgs = new object[]{weaponInfo};
		}

		// On a high-level system, a weapon with a download URL that is not yet downloaded starts a
		// download and triggers Reset. Reset reselects through GotoWithoutDownload, which does not
		// check this again.
		if(SysInfoManager.IsSysLevelHigh && !string.IsNullOrEmpty(weaponInfo.download_url)
		   && !DownloadManager.Exists(weaponInfo.download_url)) {
			DownloadManager.Instance.Download(weaponInfo.ID, weaponInfo.download_url,
				string.Empty, string.Empty, false);
			Reset(weaponInfo);
		}

		UpdateInfo();

		// Each selection also calls StartUpgrade on the main menu tutorial manager.
		GameObjectPool.Instance.FindComponent<MainMenuTutorialManager>("MainMenuTutorialManager").StartUpgrade();
	}

	/// <summary>
	/// Same as Goto without the download check and without updating the weapon state; Reset uses it
	/// after a rebuild.
	/// </summary>
	public void GotoWithoutDownload(int index) {
		index = CalcIndex(index);
		if(currentIndex != index) {
			currentPart = string.Empty;
		}
		currentIndex = index;

		for(int i = 0; i < gameObjects.Length; i++) {
			GameObject go = gameObjects[i];
			if(go == null)
				continue;
			if(i == currentIndex) {
				go.SetActiveRecursively(true);
				Transform cameraTransform = go.transform.Find("Weapon/Camera_All");
				goCamera.transform.position = cameraTransform.position;
				goCamera.transform.rotation = cameraTransform.rotation;
				GameObjectPool.Instance.FindComponent<NGUIDrag3D>("weapon_render").target = go.transform;
			} else {
				go.SetActiveRecursively(false);
			}
		}
		weaponInfo = GetItem(index);

		UpdateInfo();
		GameObjectPool.Instance.FindComponent<MainMenuTutorialManager>("MainMenuTutorialManager").StartUpgrade();
	}

	public override void ScrollTo(int index) {
		Goto(index);
	}

	/// <summary>
	/// Runs the base scroll coroutine to its end, passing on each yielded value, and only then
	/// refreshes the panel.
	/// </summary>
	public override IEnumerator ScrollToC(int index) {
		IEnumerator scrollTo = base.ScrollToC(index);
		while(scrollTo.MoveNext()) {
			yield return scrollTo.Current;
		}
		UpdateInfo();
	}

	public virtual void Refresh() {
		// The panel updates at once, while the models keep animating over the next frames.
		StartCoroutine(RefreshC());
		UpdateInfo();
	}

	public virtual IEnumerator RefreshC() {
		// Places tempGo at the selected model and parents it to the camera to get that model's
		// start position and rotation in camera space.
		if(tempGo == null) {
			tempGo = new GameObject("tempGo");
			tempGo.transform.parent = transform;
		}
		if(gameObjects[currentIndex] == null)
			yield break;
		tempGo.transform.position = gameObjects[currentIndex].transform.position;
		tempGo.transform.parent = goCamera.transform;
		Vector3 startPosition = tempGo.transform.localPosition;
		Vector3 startEuler = tempGo.transform.localEulerAngles;

		// Over `time` seconds the row slides from that start to positionOffset and the rotation
		// blends toward eulerOffset. Each model sits (i − currentIndex) gaps from the selected one
		// along the camera's orientation, so the selected model is at the lerped point.
		for(float t = 0; t <= time; t += Time.deltaTime) {
			Vector3 pos = goCamera.transform.position + goCamera.transform.rotation
				* Vector3.Lerp(startPosition, positionOffset, t / time);
			for(int i = 0; i < gameObjects.Length; i++) {
				GameObject go = gameObjects[i];
				if(go == null)
					continue;
				go.transform.position = pos + goCamera.transform.rotation * ((i - currentIndex) * gameObjectGap);

				go.transform.eulerAngles = goCamera.transform.eulerAngles + Vector3.Lerp(startEuler, eulerOffset, t / time);
			}

			yield return null;
		}
		yield return null;
	}

	/**
	 * 设置属性显示
	 */
	private void SetAttr(bool updatable, float value, float valueNext, float valueMax, int max, AttrView attrView) {
		if(updatable) {
			currentValue = value;
			nextValue = "+" + (valueNext - value);
			attrView.valueLabel.text = value + nextValue;
			attrView.valueLabel.color = nextColor;
			attrView.prg2.fillAmount = valueNext * 1F / max;
			attrView.prg2.enabled = true;
			nextValueLabel = attrView.valueLabel;
		} else {
			attrView.valueLabel.text = value.ToString();
			attrView.valueLabel.color = normalColor;
			attrView.prg2.enabled = false;
		}
		attrView.valueMaxLabel.text = "/" + valueMax.ToString();
		attrView.upLabel.enabled = false;
		attrView.downLabel.enabled = false;
		attrView.upSprite.enabled = false;
		attrView.downSprite.enabled = false;
		attrView.prg1.fillAmount = value * 1F / max;
		attrView.prg3.enabled = false;
	}

	/**
	 * 当前编辑的部位是否可升级
	 */
	private bool IsUpdatable(string currentPart, string part, WeaponInfo weaponInfo) {
		// True only when a part is being edited, it equals the part asked about, and the weapon
		// reports that part as upgradable; an empty currentPart always gives false.
		return !string.IsNullOrEmpty(currentPart) && currentPart == part
			&& weaponInfo != null && weaponInfo.IsUpdatable(part);
	}
}
