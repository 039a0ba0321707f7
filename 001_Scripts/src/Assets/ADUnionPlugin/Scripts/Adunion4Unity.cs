using UnityEngine;
using System;
using Jalrinor.Cs;

#if UNITY_ANDROID
using System.Text;
#endif //UNITY_ANDROID

public class Adunion4Unity
{
	private static Adunion4Unity mInstance;
	#if UNITY_ANDROID
	private readonly string AndroidAdClassName = "obey.quiet.ShowApi";
	private readonly string UnityPlayerName = "com.unity3d.player.UnityPlayer";
	private readonly string AndroidPayClassName = "obey.quiet.PayApi";
	private AndroidJavaClass mAndroidAdClass;
	private AndroidJavaClass mAndroidPayClass;
	private AndroidJavaObject mAndroidGameObj;
	private AndroidJavaObject mActivity;
	private AndroidJavaObject mWindow;
	#endif //UNITY_ANDROID
	
	public string curUIFromMain = string.Empty;
	public bool isFirstToMain = true;
	private bool isShowVideoIcon = false;
	private bool hasRewardBuck = false;
	public int missionBuckCount = 0;

	public static Adunion4Unity Instance {
		get {
			if (mInstance == null) {
				mInstance = new Adunion4Unity ();
				mInstance.Init ();
			}
			return mInstance;
		}
	}

	#region //__________________Init
	private void Init ()
	{
		#if UNITY_ANDROID

		if (mAndroidAdClass == null) {
			mAndroidAdClass = new AndroidJavaClass (AndroidAdClassName);
		}

		if (mAndroidPayClass == null) {
			mAndroidPayClass = new AndroidJavaClass (AndroidPayClassName);
		}
		if (mActivity == null) {
			using (AndroidJavaClass jc = new AndroidJavaClass (UnityPlayerName)) {
				mActivity = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			}
		}
		if (mAndroidAdClass != null && mActivity != null) {
			mAndroidAdClass.CallStatic ("init", mActivity);
		}

		if (mAndroidPayClass != null && mActivity != null) {
			mAndroidPayClass.CallStatic ("onCreate", mActivity);
		}

		if (mWindow == null && mActivity != null) {
			mWindow = mActivity.Call<AndroidJavaObject> ("getWindow");
		}

		GameObject videoCallback = new GameObject ();

		videoCallback.name = "AdVedioCallBack";
		this.SetHandleName (videoCallback.name);
		videoCallback.AddComponent<AdVedioCallBack> ();

		GameObject payCallback = new GameObject ();
		payCallback.name = "PayCallback";
		if (mAndroidPayClass != null) {
			mAndroidPayClass.CallStatic ("setHandleName", payCallback.name);
		}
		payCallback.AddComponent<AdPayCallback> ();
		#endif //UNITY_ANDROID
	}
	#endregion
	#region AndroidFucs-----------------
	#if UNITY_ANDROID
	private void SetHandleName (String name)
	{
		mAndroidAdClass.CallStatic ("setHandleName", mActivity, name);
	}
	#endif //UNITY_ANDROID
	#endregion

	#region Banner+++++++++++++++++++++++++
	public void ShowBanner (string position)
	{ 
	}

	public void CloseBanner ()
	{ 
	}
	#endregion

	#region FullScreen+++++++++++++++++++++++
	public void ShowFullScreenAd(string type) {
		Debug.Log ("+++ ShowFullScreenAd: " + type);
		#if UNITY_ANDROID
		mAndroidAdClass.CallStatic("showFullAd", mActivity, type);
		#endif
	}

	public void AndroidAds(string type) {
		Debug.Log ("+++ ShowFullScreenAd: " + type);
		#if UNITY_ANDROID
		mAndroidAdClass.CallStatic("showFullAd", mActivity, type);
		#endif
	}
	#endregion

	#region ShowVedio:NeedCallback+++++++++++

	public void ShowVideoAd (string type) {
		Debug.Log ("+++ ShowVideoAd: " + type);
		#if UNITY_ANDROID
		mAndroidAdClass.CallStatic ("showVideo", this.mActivity, type);
		#endif
	}
	#endregion

	#region MoreGameOrExit----------
	public void MoreGame ()
	{ 
	}

	public void ExitGame ()
	{ 
		#if UNITY_ANDROID
		if (mAndroidAdClass != null) {
			Debug.Log ("+++ ExitGame: ");
			mAndroidAdClass.CallStatic ("showExitDialog", mActivity, "Are you sure exit game?");
		}
		#endif
	}
	#endregion

	#region Pay$$$$$$$$$$
	public void Pay (int payid)
	{
		#if UNITY_ANDROID
		if (mAndroidPayClass != null) {
			Debug.Log ("+++ pay id: " + payid);
			mAndroidPayClass.CallStatic ("doCharge", payid);
		}
		#endif
	}
	
	public void Pay (int payid, string payStr)
	{
		#if UNITY_ANDROID
		if (mAndroidPayClass != null) {
			Debug.Log ("+++ pay id: " + payid);
			mAndroidPayClass.CallStatic ("doCharge", payid, payStr);
		}
		#endif
	}
	#endregion

	#region Daily Bonus ------------------------------
	public long getFakeServerTime() {
		DateTime dateTime = new DateTime(1970, 1, 1);
		long timeStamp = (DateTime.Now.Ticks - dateTime.Ticks) / 10000000;
      
		Debug.Log("+++ FakeServerTime::" + timeStamp);
		return timeStamp;
	}

	public int getAvaliableDay()
	{
		Debug.Log("+++  Enter GetDailyBonusDay");
		return PlayerPrefs.GetInt("Bonusday", 0);
		
	}

	public void SetDailyBonusDayAndTime()
	{
		Debug.Log("+++  Enter SetDailyBonusDayAndTime");
		PlayerPrefs.SetString("datetime", DateTime.Now.ToString());  
		int bonusday = PlayerPrefs.GetInt("Bonusday", 0);
		bonusday++;
		PlayerPrefs.SetInt("Bonusday", bonusday);
	}


	public bool IsCanShowDailyBonus()
	{
		Debug.Log("+++  Enter IsCanShowDailyBonus");
		if (PlayerPrefs.GetInt("Bonusday", 0) > 6)
		{
			return false;
		}

		DateTime nowTime = DateTime.Now;

		string last = PlayerPrefs.GetString("datetime", "");
		if(last == ""){
			return true;
		}
		DateTime lastTime = DateTime.Parse(last);
		Debug.Log("+++ NowTime:" + nowTime.ToString() + "   LastTime:" + lastTime.ToString());
		Debug.Log("+++ NowTime.Month:" + nowTime.Month + "   LastTime.Month:" + lastTime.Month);
		Debug.Log("+++ NowTime.Day:" + nowTime.Day + "   LastTime.Day:" + lastTime.Day);



		if (nowTime.Year!=lastTime.Year || nowTime.Month!=lastTime.Month || (nowTime.Day != lastTime.Day))
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	#endregion

	#region ToastShow =====================================
	public void ShowToast(string s){
		#if UNITY_ANDROID
		Debug.Log("+++Show Tosat：" + s);
		mAndroidAdClass.CallStatic("toast", s);
		#endif
	}
	#endregion

	#region LogicCommon++++++++++++++++++++++++
	private void setCurUIFromMain(string btnName) {
		Debug.Log(btnName);
		if (btnName == "mainmenu_01_btn06") {
			AdVedioCallBack.Instance.ShowContent();
			return;
		}
		if (btnName != null) {
			#region value...
			if(	btnName == "slyder_01_btn01" ||
			   btnName == "shop_01_close01"  ||
			   btnName == "weapon_01_btn01"		){
				curUIFromMain = string.Empty;
			}
			else{
				curUIFromMain = btnName;
			}
			#endregion
		}
		Debug.Log ("+++ CurUIFromMain==" + curUIFromMain);
	}
	
	private void showAdsWhenBack(string btnName) {
	}

	public void ShowBackAppAds(string btnName) {
		setCurUIFromMain(btnName);
		
		showAdsWhenBack(btnName);
	}
	
	public void showFirstAdToMain() {
		if(isFirstToMain == true){
			isFirstToMain = false;
		}
	}

	public void ShowBattleReadyAds(string btnName) {
		#region value...
		if(	btnName == "pvp_enemyfire1Button"){
			AdVedioCallBack.Instance.showFullAdNormalDelay("15");
		}
		if(btnName == "missioninfo_01_btn201"){
			AdVedioCallBack.Instance.showFullAdNormalDelay("16");
		}
		#endregion
	}

	#region LitterLogic
	public void initBuckCount() {
		missionBuckCount = 0;
	}

	public void setMissionBuck(string type,string id,int count) {
		if(type == "Mission" && id == "item01"){
			missionBuckCount += count;
			Debug.Log("+++ Now Mission reward bucks::" + missionBuckCount);
		}
	}

	public void setWinState() {
		hasRewardBuck = true;
	}

	public void setFailState() {
		hasRewardBuck = false;
	}
	#endregion

	#region alertDialog1
	public void Toast(string msg) {
		#if UNITY_ANDROID
		Debug.Log("+++ showAlertDialog:" + msg);
		mAndroidAdClass.CallStatic ("showAlertDialog", msg);
		#endif
	}

	#endregion

	#region DisplayAds
	public void ShowVideoIcon(string imgName, 
	                          string position, 
	                          int x, 
	                          int y, 
	                          int w, 
	                          int h, 
	                          bool animation){
		#if UNITY_ANDROID
		Debug.Log("+++ Video Icon Show");
		isShowVideoIcon = true;
		mAndroidAdClass.CallStatic("showVideoIcon", imgName, position, x, y, w, h, animation);
		#endif
	}

	public void HiddenVideoIcon() {
		#if UNITY_ANDROID
		Debug.Log("+++ Video Icon Hidden");
		isShowVideoIcon = false;
		mAndroidAdClass.CallStatic("hiddenVideoIcon");
		#endif
	}

	public void showDelayVideoIcon() {
		AdVedioCallBack.Instance.showVideoIconAfterReward();
	}

	public void ShowVideoIcon() {
		ShowVideoIcon("p21", 
		          "14", 
		          75, 
		          50, 
		          200, 
		          180, 
		          false);
	}

	public bool CheckInVideoIconArea() {
		if(isShowVideoIcon == false){
			return false;
		}

		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Began){
				float x = Input.GetTouch(0).position.x;
				float y = Input.GetTouch(0).position.y;
				#if UNITY_ANDROID
				bool flag = mAndroidAdClass.CallStatic<bool>("checkVideoIconClick", x, y);
				#else
				bool flag = false;
				#endif
				Debug.Log("+++ CheckInVideoIconArea : x: " + x + " y: " + y + "flag: " + flag);
				
				return flag;
			}
			else{
				return false;
			}
		}
		else{
			return false;
		}
	}
	#endregion
	#endregion

	#region LOG_____________________________________
	public void LogGOsChildsName(GameObject go){
		Transform[] ts = go.GetComponentsInChildren<Transform>();
		String stringToLog = "+++ GameObject " + go.name + " has childs as follow: ";
		foreach(Transform childT in ts ){
			stringToLog = stringToLog + ("\n" + childT.name);
			if(childT.name == "PvpRewardedTipsDialog" ||
			   childT.name == "PvpRewardedAdapter" ||
			   childT.name == "PvpShopAdapter" ||
			   childT.name == "PvpRewardAdapter" ||
				childT.name == "PvpPlayerAdapter" ||
				childT.name == "PvpEnemiesAdapter"
				){
				childT.gameObject.active = false;
			}
		}
		Debug.Log(stringToLog);
	}
	#endregion
}
