/*
 * Fills the rows of a mission list from MissionInfo records and, at index 0, can swap the whole
 * list for a download panel for an extra mission group. ResetView decides at index 0 whether that
 * panel is shown and records the outcome in isDownload and isAllLocked. Every row then reads those
 * two fields. Start hooks the DownloadManager finish and progress events. Their handlers hand work
 * to the main thread with a 0.1 second throttle, then redraw the progress bar or rebuild this list
 * and the MissionGroupAdapter. Clicks either start a mission through the ready state or start the
 * group download.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.UI;
using Jalrinor.Net;

public class MissionInfoAdapter : AbsListAdapter<Jalrinor.Excel.MissionInfo> {

	public Camera uiCamera;

	//1.bg
	public UISprite bg;
	public UISprite lockIcon;
	public UISprite starIcon;
	public UILabel starLabel;

	//2.download	
	public UISprite downloadIcon;
	public UILabel downloadTitle;
	public UILabel downloadDescription;
	public UILabel downloadSize;
	public NGUIClick downloadClick;

	public GameObject downloadGo;
	public GameObject missionGo;
	public GameObject downloadBtnGo;
	public GameObject downloadProgressGo;
	public UILabel downloadProgressLabel;
	public UISprite downloadProgress;

	/// <summary>
	/// Tint for every sprite of an available row. It is also reused to keep the lock and star-limit
	/// sprites bright on a grayed row.
	/// </summary>
	private static Color sColorAvailable = Color.white;

	/// <summary>
	/// Tint for every sprite of an unavailable row.
	/// </summary>
	private static Color sColorInavailable = Color.gray;



	#region SYSTEM_METHODS

	private void Start() {
		
		// The singleton's events hold references to these handlers, so OnDestroy removes the same
		// two method groups.
		Jalrinor.Cs.Singleton<DownloadManager>.Instance.onFinish += OnDownloadFinish;
		Jalrinor.Cs.Singleton<DownloadManager>.Instance.onProgress += OnDownloadProgress;
		
	}

	private void OnDestroy() {
	
		Jalrinor.Cs.Singleton<DownloadManager>.Instance.onFinish -= OnDownloadFinish;
		Jalrinor.Cs.Singleton<DownloadManager>.Instance.onProgress -= OnDownloadProgress;
		
	}

	/// <summary>
	/// Real time of the last finish callback that was acted on, read by the 0.1 second throttle
	/// below.
	/// </summary>
	private float lastState;

	private void OnDownloadFinish(IDownloader downloader) {

		if (this.missionGroup != null) {

			// Only downloaders whose Id contains this group's ID are handled. All others are
			// ignored.
			if (downloader.Id.Contains(this.missionGroup.ID)) {

				// The work is posted through UniRx so the UI changes below run on Unity's main
				// thread, whatever thread raised the event.
				UniRx.MainThreadDispatcher.Post(() => {

					// A call within 0.1 s of the last handled one is dropped while the group is
					// still downloading. For example, after one handled at 5.00 s, a call at 5.05
					// s is skipped, but it goes through if downloading has stopped.
					if (Time.realtimeSinceStartup - lastState < 0.1f && this.missionGroup.isDownloading()) {
						return;
					}

					lastState = Time.realtimeSinceStartup;

					// SUCCESS shows nothing, FAILURE and DONE both show the network toast, and any
					// other state shows no toast.
					switch (downloader.CurrentState) {
					case Jalrinor.Net.State.SUCCESS:
						break;
					case Jalrinor.Net.State.FAILURE:
					case Jalrinor.Net.State.DONE:
						Jalrinor.Cs.SingletonScript<UIToaster>.Instance.Toast ("Network connect failed!");
						break;
					}

					// Whatever the state, this list and the MissionGroupAdapter found under "_UI"
					// are both rebuilt.
					this.Reset ();

					GameObjectPool.Instance.FindComponent<MissionGroupAdapter>("_UI").Reset();


				});
			}
		}
	}

	private float lastProgress;

	private MissionGroup missionGroup;

	private void OnDownloadProgress(IDownloader downloader) {

		if (this.missionGroup != null) {
			
			if (downloader.Id.Contains(missionGroup.ID)) {

				UniRx.MainThreadDispatcher.Post(() =>{
					// Progress redraws are limited to one per 0.1 s of real time. There is no
					// downloading check here, so a dropped update waits for the next progress
					// event.
					if (Time.realtimeSinceStartup - lastProgress < 0.1f) {
						return;
					}

					lastProgress = Time.realtimeSinceStartup;

					this.UpdateProgress();
				});
			}
		}
	}

	/// <summary>
	/// Reads both sizes from missionGroup, so it relies on the group that ResetView stored at index
	/// 0.
	/// </summary>
	private void UpdateProgress() {

		long currentSize = missionGroup.CurrentSize ();
		long totalSize = missionGroup.TotalSize ();

		downloadProgressLabel.text = currentSize.ToSize() + "/" + totalSize.ToSize();
		// Multiplying by 1f makes the division floating point: 25 of 100 gives 0.25 rather than
		// integer 0.
		downloadProgress.fillAmount = (currentSize * 1f) / totalSize;
	}

	#endregion

	#region ABS_LIST_ADAPTER_METHODS
	/// <summary>
	/// Starts true and is written only by the index 0 branch of ResetView. Other indices read
	/// whatever the latest index 0 call left.
	/// </summary>
	private bool isAllLocked = true;
	public override void ResetView (int index, GameObject view)
	{

		Jalrinor.Excel.MissionInfo missionInfo = GetItem (index);

		if (missionInfo != null) {

			if (index == 0) {
				// The download panel is used only when the first mission's group needs a download,
				// is not yet downloaded and the system level is high. Otherwise row 0 shows normal
				// mission content, with a lock overlay if it is locked.
				if (ShooterData.Instance.IsNeedDownload (missionInfo.mission_group) && !ShooterData.Instance.IsDownloaded (missionInfo.mission_group) && SysInfoManager.IsSysLevelHigh) {
					
					missionGroup = ShooterData.Instance.GetExtraMissionGroup(missionInfo.mission_group);

					bg.gameObject.SetActiveRecursively(true);
					downloadGo.SetActiveRecursively (true);

					//填充数据
					downloadGo.transform.Find("download_01_sceneimg01").GetComponent<UISprite>().SetIcon(missionGroup.group_icon ,true);
					downloadTitle.SetText(missionGroup.group_title);
					downloadDescription.SetText(missionGroup.group_info);
					downloadSize.SetText(missionGroup.group_size);

					// An active download shows the progress bar in place of the download button.
					if (missionGroup.isDownloading()) {
						downloadBtnGo.SetActiveRecursively(false);
						downloadProgressGo.SetActiveRecursively(true);
					} else {
						downloadBtnGo.SetActiveRecursively(true);
						downloadProgressGo.SetActiveRecursively(false);
					}

					// Listeners are cleared before OnDownloadClick is added, so rebuilding does
					// not stack handlers. obj carries the group to the click.
					downloadClick.ClearListener();
					downloadClick.obj = missionGroup;
					downloadClick.onClick += OnDownloadClick;

					missionGo.SetActiveRecursively (false);
					// isDownload stays true until a later index 0 call takes the other branch.
					isDownload = true;

					bg.gameObject.SetActiveRecursively(false);
					lockIcon.gameObject.SetActiveRecursively(false);
					starIcon.gameObject.SetActiveRecursively(false);
					starLabel.gameObject.SetActiveRecursively(false);
					isAllLocked = false;
				}
				else {

					bg.gameObject.SetActiveRecursively(false);
					//不需要下载

					downloadGo.SetActiveRecursively (false);
					missionGo.SetActiveRecursively (true);

					isDownload = false;



					// For a locked first mission, the background, lock, star icon and star_limit
					// label form an overlay. isAllLocked is set so the rows hide their own lock
					// sprite.
					if (missionInfo.is_locked) {
						bg.gameObject.SetActiveRecursively(true);
						lockIcon.gameObject.SetActiveRecursively(true);
						starIcon.gameObject.SetActiveRecursively(true);
						starLabel.gameObject.SetActiveRecursively(true);
						starLabel.text = missionInfo.star_limit.ToString();
						isAllLocked = true;
					} else {
						bg.gameObject.SetActiveRecursively(false);
						lockIcon.gameObject.SetActiveRecursively(false);
						starIcon.gameObject.SetActiveRecursively(false);
						starLabel.gameObject.SetActiveRecursively(false);
						isAllLocked = false;
					}
				}
			}


			// While isDownload is true, every row view is hidden, row 0 included, so the list
			// shows no mission rows.
			if (isDownload) {
				view.SetActiveRecursively(false);
				return;
			}

			view.SetActiveRecursively (true);

			// mission_code is cut at its first dot, so "3.2" shows "3". A code without a dot is
			// shown as it is.
			Transform tf = view.transform.FindChild ("missioninfo_01_panelbtn01/missioninfo_01_nub101");
			if (tf != null) {
				UILabel missionCode = tf.GetComponent<UILabel> ();
				missionCode.text = missionInfo.mission_code.Contains(".") ? missionInfo.mission_code.Split ('.') [0] : missionInfo.mission_code;
			}

			// 2. 点击事件
			NGUIClick clickBtn = view.transform.FindChild ("missioninfo_01_panelbtn01/missioninfo_01_btn201").GetComponent<NGUIClick> ();
			clickBtn.ClearListener ();
			clickBtn.obj = missionInfo;
			clickBtn.onClick += OnMissionClick;

			// The row's NGUI anchor and stretch components are pointed at uiCamera so they lay out
			// against the UI camera.
			foreach (UIAnchor uianchor in view.GetComponentsInChildren<UIAnchor>()) {
				uianchor.uiCamera = uiCamera;
			}
			foreach (UIStretch uistretch in view.GetComponentsInChildren<UIStretch>()) {
				uistretch.uiCamera = uiCamera;
			}

			// 4. 关卡评分
			switch (missionInfo.GetFinishedTaskCount ()) {
			// Stars fill from star103 backwards: 1 finished task lights star103, 2 adds star102
			// and 3 adds star101. A count outside 0 to 3 leaves the sprites as they were.
			case 0:
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_star101").enabled = false;
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_star102").enabled = false;
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_star103").enabled = false;
				break;
			case 1:
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_star101").enabled = false;
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_star102").enabled = false;
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_star103").enabled = true;
				break;
			case 2:
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_star101").enabled = false;
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_star102").enabled = true;
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_star103").enabled = true;
				break;
			case 3:
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_star101").enabled = true;
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_star102").enabled = true;
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_star103").enabled = true;
				break;
			}

			// Types map to style icons: 1 to lvstyle_01, 3 to 02, 2 to 03, 4 and 5 to 04 with the
			// boss sprite shown, 7 to 05 and 6 to 06. Any other type only hides the boss sprite
			// and keeps the current style icon.
			switch (missionInfo.type) {
			case 1:
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_lvstyle01").SetIcon("UI/All0.lvstyle_01", true);
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_boss01").enabled = false;
				break;
			case 6:
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_lvstyle01").SetIcon("UI/All0.lvstyle_06", true);
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_boss01").enabled = false;
				break;
			case 7:
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_lvstyle01").SetIcon("UI/All0.lvstyle_05", true);
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_boss01").enabled = false;
				break;
			case 3:
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_lvstyle01").SetIcon("UI/All0.lvstyle_02", true);
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_boss01").enabled = false;
				break;
			case 2:
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_lvstyle01").SetIcon("UI/All0.lvstyle_03", true);
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_boss01").enabled = false;
				break;
			case 4:
			case 5:
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_lvstyle01").SetIcon("UI/All0.lvstyle_04", true);
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_boss01").enabled = true;
				break;
			default:
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_boss01").enabled = false;
				break;
			}

			if (missionInfo.night_vision) {
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_night01").enabled = true;
			} else {
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_night01").enabled = false;
			}

			if (missionInfo.IsAvailable ()) {
				foreach (UISprite uisprite in view.GetComponentsInChildren<UISprite>()) {
					uisprite.color = sColorAvailable;
				}

				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_lock01").enabled = false;
				view.transform.FindChild ("missioninfo_01_panelbtn01/missioninfo_01_nub101").GetComponent<UILabel> ().enabled = true;
			} else {

				foreach (UISprite uisprite in view.GetComponentsInChildren<UISprite>()) {
					uisprite.color = sColorInavailable;
				}

				// Under a locked first-row overlay, the per-row lock sprite stays hidden.
				if (isAllLocked) {
					GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_lock01").enabled = false;
				} else {
					GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_lock01").enabled = true;
					// The gray pass above tinted every sprite of the row, so the shown lock is set
					// back to white after it.
					GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_lock01").color = sColorAvailable;
				}

				// An unavailable row hides its mission number.
				view.transform.FindChild ("missioninfo_01_panelbtn01/missioninfo_01_nub101").GetComponent<UILabel> ().enabled = false;
			}

			// The star requirement shows only for a locked mission whose star_limit exceeds
			// player_level. For example, a limit of 30 at level 25 shows "30", while level 30
			// hides it.
			if (missionInfo.star_limit > Singleton<GameContext>.Instance.player_level && missionInfo.is_locked) {
				GetChild<UILabel> (view, "missioninfo_01_panelbtn01/missioninfo_01_nub102").text = missionInfo.star_limit.ToString ();
				GetChild<UILabel> (view, "missioninfo_01_panelbtn01/missioninfo_01_nub102").enabled = true;
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_star104").enabled = true;
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_star104").color = sColorAvailable;
			} else {
				GetChild<UILabel> (view, "missioninfo_01_panelbtn01/missioninfo_01_nub102").enabled = false;
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_star104").enabled = false;
				GetChild<UISprite> (view, "missioninfo_01_panelbtn01/missioninfo_01_star104").color = sColorAvailable;
			}
		} else {
			// A missing item hides the row.
			view.SetActiveRecursively (false);
		}
	}

	#endregion

	#region EVENT_RESPONSE

	/// <summary>
	/// Set by ResetView at index 0. True means the group download panel replaces the mission rows.
	/// </summary>
	public bool isDownload = false;

	/// <summary>
	/// A null payload or an unavailable mission does nothing. For an available one, its ID is
	/// stored in GameContext, the ShooterPlaying scene receives a PlayingSceneParam and the UI
	/// moves to STATE_READY.
	/// </summary>
	public void OnMissionClick(GameObject go, object obj) {

		if (obj != null) {

			MissionInfo missionInfo = (MissionInfo)obj;
			bool enable = missionInfo.IsAvailable();

			if (enable) {

				Singleton<GameContext>.Instance.tmp_current_mission = missionInfo.ID;
				PlayingSceneParam param = new PlayingSceneParam();
				param.missionInfo = missionInfo;
				Jalrinor.Scenes.SceneManager.Instance.SetSceneParam("ShooterPlaying", param);

				SingletonScript<ShooterUIManager>.Instance.Next("STATE_READY",missionInfo);
			}
		}

	}


	/// <summary>
	/// Starts the group download, then rebuilds this list so row 0 can switch to its progress view.
	/// It also refreshes the weapon list progress and logs the download with the install day. Any
	/// exception, including a payload that is not a MissionGroup, is logged and not rethrown.
	/// </summary>
	public void OnDownloadClick(GameObject go, object obj) {

		if (obj != null) {

			try {
				MissionGroup missionGroup = (MissionGroup)obj;

				string[] urls = missionGroup.download_urls.Split (',');
				missionGroup.Download ();

				Reset ();
				GameObjectPool.Instance.FindComponent<WeaponGoList> ("_UI").UpdateProgress ();

				Singleton<FlurryLogger>.Instance.Download_pack (missionGroup.ID, Singleton<GameContext>.Instance.st_install_day);

			} catch (System.Exception e) {
				Debug.LogException (e);
			}

		}
	}
	#endregion
} 
