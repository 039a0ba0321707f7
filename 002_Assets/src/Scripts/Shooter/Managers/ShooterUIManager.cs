using UnityEngine;
using System;
using Jalrinor;
using Jalrinor.UI;
/// <summary>
/// 射击management
/// </summary>
public class ShooterUIManager : AbsUIManager<ShooterUIManager>
{
	/// <summary>
	/// 加载 -  Status     
	/// </summary>
	public const string STATE_LOADING = "STATE_LOADING";
	
	/// <summary>
	/// 加载任务 -  Status     
	/// </summary>
	public const string STATE_LOADING_MISSION = "STATE_LOADING_MISSION";
	
	/// <summary>
	/// 主 - Status     
	/// </summary>
	public const string STATE_MAIN = "STATE_MAIN";
	
	/// <summary>
	/// 关卡 -  Status     
	/// </summary>
	public const string STATE_LEVEL = "STATE_LEVEL";
	
	/// <summary>
	/// 武器 -  Status     
	/// </summary>
	public const string STATE_WEAPON = "STATE_WEAPON";
	
	/// <summary>
	/// 准备 -  Status     
	/// </summary>
	public const string STATE_READY = "STATE_READY";
	
	/// <summary>
	/// 设置 -  Status     
	/// </summary>
	public const string STATE_SETTING = "STATE_SETTING";
	
	/// <summary>
	/// 每日一战 -  Status     
	/// </summary>
	public const string STATE_DAILYCHALLENGE = "STATE_DAILYCHALLENGE";
	
	/// <summary>
	/// Everyday奖励 -  Status     
	/// </summary>
	public const string STATE_DAILYREWARD = "STATE_DAILYREWARD";
	
	/// <summary>
	/// 成就 -  Status     
	/// </summary>
	public const string STATE_ACHIEVEMENT = "STATE_ACHIEVEMENT";
	
	/// <summary>
	/// 能量 -  Status     
	/// </summary>
	public const string STATE_ENERGY = "STATE_ENERGY";
	
	/// <summary>
	/// 店 -  Status     
	/// </summary>
	public const string STATE_SHOP = "STATE_SHOP";
	
	/// <summary>
	/// 卡 -  Status     
	/// </summary>
	public const string STATE_CARD = "STATE_CARD";
	
	/// <summary>
	/// 滑块 -  Status     
	/// </summary>
	public const string STATE_SLYDER = "STATE_SLYDER";
	
	/// <summary>
	/// 现金 -  Status     
	/// </summary>
	public const string STATE_CASH = "STATE_CASH";
	
	/// <summary>
	/// 黄金 -  Status     
	/// </summary>
	public const string STATE_GOLD = "STATE_GOLD";
	
	/// <summary>
	/// 提示 -  Status     
	/// </summary>
	public const string STATE_TIPS = "STATE_TIPS";
	
	/// <summary>
	/// 技能提示 -  Status     
	/// </summary>
	public const string STATE_SKILLTIPS = "STATE_SKILLTIPS";
	
	/// <summary>
	/// 奖励 -  Status     
	/// </summary>
	public const string STATE_REWARD = "STATE_REWARD";
	
	/// <summary>
	/// 选择 -  Status     
	/// </summary>
	public const string STATE_CHOICE = "STATE_CHOICE";
	
	/// <summary>
	/// 解锁 -  Status     
	/// </summary>
	public const string STATE_UNLOCK = "STATE_UNLOCK";
	
	/// <summary>
	/// 困难 -  Status     
	/// </summary>
	public const string STATE_HARD = "STATE_HARD";
	
	/// <summary>
	/// 需要升级 -  Status     
	/// </summary>
	public const string STATE_NEEDUPGRADE = "STATE_NEEDUPGRADE";
	
	/// <summary>
	/// 特卖 -  Status     
	/// </summary>
	public const string STATE_SPECIALSALE = "STATE_SPECIALSALE";
	
	/// <summary>
	/// 试用 -  Status     
	/// </summary>
	public const string STATE_TRY = "STATE_TRY";
	
	/// <summary>
	/// 游戏进行 -  Status     
	/// </summary>
	public const string STATE_PLAYING = "STATE_PLAYING";
	
	/// <summary>
	/// 暂停 -  Status     
	/// </summary>
	public const string STATE_PAUSE = "STATE_PAUSE";
	
	/// <summary>
	/// 胜利 -  Status     
	/// </summary>
	public const string STATE_WIN = "STATE_WIN";
	
	/// <summary>
	/// 失败 -  Status     
	/// </summary>
	public const string STATE_LOSE = "STATE_LOSE";
	
	/// <summary>
	/// 赢  -  Status     
	/// </summary>
	public const string STATE_PVP_WIN = "STATE_PVP_WIN";
	
	/// <summary>
	/// 输  -  Status     
	/// </summary>
	public const string STATE_PVP_LOSE = "STATE_PVP_LOSE";
	
	/// <summary>
	/// 失败引导 -  Status     
	/// </summary>
	public const string STATE_LOSE_GUIDE = "STATE_LOSE_GUIDE";
	
	/// <summary>
	/// 失败引导1  -  Status     
	/// </summary>
	public const string STATE_LOSE_GUIDE1 = "STATE_LOSE_GUIDE1";
	
	/// <summary>
	/// 升级 -  Status     
	/// </summary>
	public const string STATE_LEVELUP = "STATE_LEVELUP";
	
	/// <summary>
	/// 退出 -  Status     
	/// </summary>
	public const string STATE_QUIT = "STATE_QUIT";
	
	/// <summary>
	/// 评分 -  Status     
	/// </summary>
	public const string STATE_RATE = "STATE_RATE";
	
	/// <summary>
	/// 制作鸣谢 -  Status     
	/// </summary>
	public const string STATE_CREDIT = "STATE_CREDIT";
	
	/// <summary>
	/// 零件片段 -  Status     
	/// </summary>
	public const string STATE_PARTFRAG = "STATE_PARTFRAG";
	
	/// <summary>
	/// pvp -  Status     
	/// </summary>
	public const string STATE_PVP = "STATE_PVP";
	
	/// <summary>
	/// 名字输入 -  Status     
	/// </summary>
	public const string STATE_NAME_INPUT = "STATE_NAME_INPUT";
	
	/// <summary>
	/// nameinput成本 -  Status     
	/// </summary>
	public const string STATE_NAME_COST = "STATE_NAME_COST";
	
	/// <summary>
	/// pvp商店 -  Status     
	/// </summary>
	public const string STATE_PVP_SHOP = "STATE_PVP_SHOP";
	
	/// <summary>
	/// pvp优胜 -  Status     
	/// </summary>
	public const string STATE_PVP_PRIZE = "STATE_PVP_PRIZE";
	
	/// <summary>
	/// pvprewarded  -  Status     
	/// </summary>
	public const string STATE_PVP_REWARDED = "STATE_PVP_REWARDED";
	
	/// <summary>
	/// 网  -  Status     
	/// </summary>
	public const string STATE_NET = "STATE_NET";
	
	/// <summary>
	/// 宝箱奖励 - 1  -  Status     
	/// </summary>
	public const string STATE_CHEST_REWARD1 = "STATE_CHEST_REWARD1";
	
	/// <summary>
	/// 宝箱奖励 - 5  -  Status     
	/// </summary>
	public const string STATE_CHEST_REWARD5 = "STATE_CHEST_REWARD5";
	
	/// <summary>
	/// 开宝箱 - 1  -  Status     
	/// </summary>
	public const string STATE_CHEST_OPEN1 = "STATE_CHEST_OPEN1";
	
	/// <summary>
	/// 开宝箱 - 5  -  Status     
	/// </summary>
	public const string STATE_CHEST_OPEN5 = "STATE_CHEST_OPEN5";
	
	/// <summary>
	/// video奖励 -  Status     
	/// </summary>
	public const string STATE_VIDEOREWARD = "STATE_VIDEOREWARD";

	public static bool IS_WITH_ANIMATION = false;
	
	//返回按钮相应控制
	public bool canBack = true;
	
	private float lastTime;
	
	/// <summary>
	/// 初始化所有状态
	/// </summary>
	public override void Init ()
	{
		uiStates = new System.Collections.Generic.Dictionary<string, AbsUIState> ();
		uiStates [STATE_LOADING] = new LoadingState ();
		uiStates [STATE_LOADING_MISSION] = new LoadingMissionState ();
		uiStates [STATE_MAIN] = new MainState ();
		uiStates [STATE_LEVEL] = new LevelState ();
		uiStates [STATE_WEAPON] = new WeaponState ();
		uiStates [STATE_READY] = new ReadyState ();
		uiStates [STATE_SETTING] = new SettingState ();
		uiStates [STATE_DAILYCHALLENGE] = new DailyChallengeState ();
		uiStates [STATE_DAILYREWARD] = new DailyRewardState ();
		uiStates [STATE_ACHIEVEMENT] = new AchievementState ();
		uiStates [STATE_ENERGY] = new EnergyState ();
		uiStates [STATE_SHOP] = new ShopState ();
		uiStates [STATE_CARD] = new CardState ();
		uiStates [STATE_SLYDER] = new SlyderState ();
		uiStates [STATE_CASH] = new CashState ();
		uiStates [STATE_GOLD] = new GoldState ();
		uiStates [STATE_TIPS] = new TipsDialogState ();
		uiStates [STATE_REWARD] = new RewardDialogState ();
		uiStates [STATE_SKILLTIPS] = new SkillTipsDialogState ();
		uiStates [STATE_CHOICE] = new ChoiceDialogState ();
		uiStates [STATE_UNLOCK] = new UnlockDialogState ();
		uiStates [STATE_HARD] = new HardDialogState ();
		uiStates [STATE_NEEDUPGRADE] = new NeedUpgradeDialogState ();
		uiStates [STATE_SPECIALSALE] = new SpecialSaleState ();
		uiStates [STATE_TRY] = new TryState ();
		uiStates [STATE_PLAYING] = new PlayingState ();
		uiStates [STATE_PAUSE] = new PauseState ();
		uiStates [STATE_WIN] = new WinState ();
		uiStates [STATE_LOSE] = new LoseState ();
		uiStates [STATE_PVP_WIN] = new PvpWinState ();
		uiStates [STATE_PVP_LOSE] = new PvpLoseState ();
		uiStates [STATE_LOSE_GUIDE] = new LoseGuideState ();
		uiStates [STATE_LOSE_GUIDE1] = new LoseGuide1State ();
		uiStates [STATE_LEVELUP] = new LevelupState ();
		uiStates [STATE_QUIT] = new QuitState ();
		uiStates [STATE_RATE] = new RateState ();
		uiStates [STATE_CREDIT] = new CreditState ();
		uiStates [STATE_PARTFRAG] = new PartFragState ();
		uiStates [STATE_PVP] = new PvpState ();
		uiStates [STATE_NAME_INPUT] = new NameInputState ();
		uiStates [STATE_NAME_COST] = new NameCostState ();
		uiStates [STATE_PVP_SHOP] = new PvpShopState ();
		uiStates [STATE_PVP_PRIZE] = new PvpPrizeState ();
		uiStates [STATE_PVP_REWARDED] = new PvpRewardedState ();
		uiStates [STATE_NET] = new NetState ();
		uiStates [STATE_CHEST_REWARD1] = new ChestReward1State ();
		uiStates [STATE_CHEST_REWARD5] = new ChestReward5State ();
		uiStates [STATE_CHEST_OPEN1] = new ChestOpen1State ();
		uiStates [STATE_CHEST_OPEN5] = new ChestOpen5State ();
	}
	
	/// <summary>
	/// 每帧检测返回键
	/// </summary>
	public override void Update ()
	{
		try {
			if (!canBack) {
				return;
			}
			if (UnityEngine.Input.GetKeyUp (KeyCode.Escape)) {

				if(Time.realtimeSinceStartup-lastTime<1.0f){//防止一帧按2次退出
					return;
				}
				lastTime=Time.realtimeSinceStartup;
				
				if (Platform.IsFullScreenSmallIsShowing () && STATE_QUIT.Equals (currentStateName)) {
					Last ();
					return;
				} else if (Platform.IsFullScreenSmallIsShowing () || Platform.IsFullScreenIsShowing ()) {
					Platform.HideExitAds ();
					Platform.HideAds ();
					return;
				} else if ((Application.loadedLevelName == "ShooterMain" || Application.loadedLevelName == "ShooterMainLow")
						&& Cs.Singleton<GameContext>.Instance.tutorials_all) {
					MainMenuTutorialManager tutorialManager = GameObjectPool.Instance.FindComponent<MainMenuTutorialManager> ("MainMenuTutorialManager");
					UISprite blackSprite = GameObjectPool.Instance.FindComponent<UISprite> ("black");
					if (!tutorialManager.IsRunning ()) {
						if (!blackSprite.gameObject.active || blackSprite.alpha <= 0f) {
							Last ();
						}
					}
				} else if ((Application.loadedLevelName.Contains ("Terrain") || String.IsNullOrEmpty (Application.loadedLevelName))
						&& Cs.Singleton<GameContext>.Instance.tutorials_all) {
					PlayingTutorialManager playingTutorialManager = PlayingTutorialManager.sInstance;
					if (playingTutorialManager != null && !playingTutorialManager.IsRunning ()) {
						if (GameManager.Instance.currentEvent == GameEvent.GameEventType.GameStart || GameManager.Instance.currentEvent == GameEvent.GameEventType.GameContinue || GameManager.Instance.currentEvent == GameEvent.GameEventType.GamePause) {
							Last ();
						}
					}
				} else {
					Last ();
				}		
			}
		} catch (Exception ex) {
			Dev.Log.E (ex);
		}
	}
}
