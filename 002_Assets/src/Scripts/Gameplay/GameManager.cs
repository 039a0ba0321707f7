/*
 * Runs one mission. Post records the current game event, broadcasts it through EventManager and
 * applies its side effects, and ignores every event once GameOver is reached. Update counts down
 * the mission timer and the kill-combo window using DeltaTimeGame, so both stop while the game is
 * not running. Attack and Explode apply damage between camps. The player's death, a mission
 * trigger from GameContext or the timer end the mission through Post.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Events;
using Jalrinor.Tasks;
using Jalrinor.Shooter.Messages;

/// <summary>
/// 战斗管理: 游戏事件(初始化/开始/暂停/继续/结束)、任务计时、连杀、伤害结算与爆炸.
/// </summary>
public class GameManager : SingletonScript<GameManager>
{
	/// <summary>
	/// 任务剩余时间(秒).
	/// </summary>
	public class GameTimer
	{
		/// <summary>
		/// Seconds left; set from missionInfo.time at GameInit and clamped to 0 when it runs out.
		/// </summary>
		public float CurrentTime;

		public GameTimer(float time)
		{
			CurrentTime = time;
		}
	}

	public PlayingSceneParam playingSceneParam;
	public GameEvent.GameEventType currentEvent;
	public GameTimer gameTimer;

	private IInputController input;

	/// <summary>
	/// 真实帧间隔(不受时间缩放), 用于相机.
	/// </summary>
	public float DeltaTime
	{
		get { return Time.unscaledDeltaTime; }
	}

	/// <summary>
	/// 游戏帧间隔, 未开始、暂停和结束时为0.
	/// </summary>
	public float DeltaTimeGame
	{
		get { return currentEvent == GameEvent.GameEventType.GameStart || currentEvent == GameEvent.GameEventType.GameContinue ? Time.deltaTime : 0; }
	}

	/// <summary>
	/// 玩家的操作控制器(场景中的IInputController).
	/// </summary>
	public IInputController inputController
	{
		get
		{
			// Found lazily as the first scene MonoBehaviour implementing IInputController; while
			// none exists, the search repeats on every access.
			if (input == null)
			{
				foreach (MonoBehaviour behaviour in FindObjectsOfType<MonoBehaviour>())
				{
					if (behaviour is IInputController)
					{
						input = (IInputController)behaviour;
						break;
					}
				}
			}
			return input;
		}
		set { input = value; }
	}

	public override void Awake()
	{
		base.Awake();
		playingSceneParam = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
		// Paired with the unregister in OnDestroy, so the context stops calling back once the
		// manager is destroyed.
		Singleton<GameContext>.Instance.RegisterKvListener<string>("tmp_event_trigger", OnEventTrigger);
	}

	void OnDestroy()
	{
		Singleton<GameContext>.Instance.UnregisterKvListener<string>("tmp_event_trigger", OnEventTrigger);
	}

	/// <summary>
	/// 关卡事件(TNT爆炸, 目标或人质死亡, 消失): 等于关卡的lose_trigger则失败, 等于win_trigger则胜利.
	/// </summary>
	void OnEventTrigger(string key, string oldValue, string trigger, object[] messages)
	{
		// The lose trigger is checked first, so a trigger equal to both counts as a loss.
		if (trigger == playingSceneParam.missionInfo.lose_trigger)
		{
			Lose();
		}
		else if (trigger == playingSceneParam.missionInfo.win_trigger)
		{
			Post(GameEvent.GameEventType.GameOver, "STATE_WIN");
		}
	}

	public static void Post(GameEvent.GameEventType gameEventType, params object[] messages)
	{
		GameManager manager = Instance;
		// GameOver is final: later events, including a second loss or win, are dropped.
		if (manager.currentEvent == GameEvent.GameEventType.GameOver)
		{
			return;
		}
		// Set before broadcasting, so listeners that read currentEvent see the new event.
		manager.currentEvent = gameEventType;
		EventManager.Instance.Post(new GameEvent { gameEventType = gameEventType, messages = messages });
		switch (gameEventType)
		{
			case GameEvent.GameEventType.GameInit:
				ShooterGameTricker.Instance.Reset();
				// The timer and the player's death hook are set up only on GameInit.
				manager.gameTimer = new GameTimer(manager.playingSceneParam.missionInfo.time);
				AbsCombatantController player = manager.inputController as AbsCombatantController;
				if (player != null)
				{
					player.onItemEvent += manager.OnPlayerEvent;
				}
				break;
			case GameEvent.GameEventType.PlayerKilled:
				manager.Lose();
				break;
			case GameEvent.GameEventType.GameOver:
				foreach (CampCommander commander in SingletonScript<GameCommander>.Instance.campCommanders)
				{
					if (commander is AICampCommander)
					{
						((AICampCommander)commander).Disable();
					}
				}
				// The first message names the UI state to show next, for example "STATE_WIN".
				if (messages.Length > 0)
				{
					SingletonScript<ShooterUIManager>.Instance.Next((string)messages[0]);
				}
				break;
		}
	}

	void Lose()
	{
		// Mission type 5 shows the PVP loss screen.
		Post(GameEvent.GameEventType.GameOver, playingSceneParam.missionInfo.type == 5 ? "STATE_PVP_LOSE" : "STATE_LOSE");
	}

	void OnPlayerEvent(AbsItemController<CombatantStateType> player, CombatantStateType stateType)
	{
		if (stateType == CombatantStateType.Die)
		{
			Post(GameEvent.GameEventType.PlayerKilled);
		}
	}

	void Update()
	{
		float deltaTime = DeltaTimeGame;
		// The timer runs only while DeltaTimeGame is positive. Reaching 0 calls Lose, and the
		// GameOver it posts makes DeltaTimeGame 0, so Lose is not called again.
		if (gameTimer != null && deltaTime > 0)
		{
			gameTimer.CurrentTime -= deltaTime;
			if (gameTimer.CurrentTime <= 0)
			{
				gameTimer.CurrentTime = 0;
				Lose();
			}
		}
		GameContext context = Singleton<GameContext>.Instance;
		// A kill sets the combo window to tmp_combo_time_once. For example, 3 s decays to 0 after
		// 3 seconds of running play and clears og_combo_count; it does not decay while paused.
		if (context.tmp_combo_time_current > 0)
		{
			context.tmp_combo_time_current -= deltaTime;
			if (context.tmp_combo_time_current <= 0)
			{
				context.tmp_combo_time_current = 0;
				context.og_combo_count = 0;
			}
		}
	}

	public T Handle<T>(IMessageHandler source, AbsItem target, MessageType messageType, params object[] messages)
	{
		// A null target gives default(T), such as 0 or null.
		return target == null ? default(T) : target.Handle<T>(source, messageType, messages);
	}

	public void Handle(IMessageHandler source, AbsItem target, MessageType messageType, params object[] messages)
	{
		if (target != null)
		{
			target.Handle(source, messageType, messages);
		}
	}

	/// <summary>
	/// source射中target: 按source的攻击力(浮动、暴击, 头部×1.5, 腿部×0.5)扣target的生命; 玩家击杀计连杀.
	/// </summary>
	public void Attack(GameObject target, GameObject source, AbsShooterHit hit)
	{
		AbsItem targetItem = target.GetComponent<AbsItem>();
		AbsItem sourceItem = source.GetComponent<AbsItem>();
		// Missing components or same-camp hits do nothing.
		if (targetItem == null || sourceItem == null || targetItem.camp == sourceItem.camp)
		{
			return;
		}
		// Attack and crit are read before the Hitted and Damaged messages are handled.
		int atk = sourceItem.GetWithParams<int>(ValueDict.ATK, hit);
		bool isCri = sourceItem.Get<bool>(ValueDict.IS_CRI);
		targetItem.Handle(sourceItem, MessageType.Hitted, sourceItem, hit);
		targetItem.Handle(sourceItem, MessageType.Damaged, sourceItem, hit);
		// HP is read before the damage, so only the hit that takes it from above 0 to 0 or below
		// counts as a kill; hits on an already dead target add nothing to the combo.
		int hp = targetItem.Get<int>(ValueDict.CURRENT_HP);
		new IntOperator(ValueDict.CURRENT_HP, -atk, ValueType.Value, new object[] { hit, isCri }).Operate(targetItem);
		// Only kills by the player's own controller count.
		if (hp > 0 && targetItem.Get<int>(ValueDict.CURRENT_HP) <= 0 && ReferenceEquals(sourceItem, inputController))
		{
			GameContext context = Singleton<GameContext>.Instance;
			context.og_combo_count++;
			context.tmp_combo_time_current = context.tmp_combo_time_once;
			inputController.OnComboTrigger();
		}
	}

	public void GrenadeExplode(GrenadeItem item)
	{
		Explode(item, item.radius);
	}

	public void RpgExplode(RpgItem item)
	{
		Explode(item, item.radius);
	}

	/// <summary>
	/// 投掷物在所在处爆炸: 特效、声音, 半径内其他阵营按投掷者(技能的使用者)威力的百分比扣生命, 玩家震屏.
	/// </summary>
	void Explode(AbsSkillItem item, float radius)
	{
		Vector3 position = item.transform.position;
		// The percent is negative, so the operator lowers CURRENT_HP. Skill num 0.5 gives -50 and
		// 0.333 truncates to -33; without a skill it is -100 and the item itself is the source.
		int percent = item.skill == null ? -100 : -(int)(item.skill.skillInfo.num * 100);
		AbsItem source = item.skill == null ? item : (AbsItem)item.skill.user;
		Singleton<TaskManager>.Instance.Submit(
			new EffectTask(EffectsManager.EffectType.FX_Explosion_01, position, 4f),
			new SoundEffectTask("fx_explode2", position),
			new HitsInSphereTask(position, radius, false, "Bip001 HeadBip001 Neck"),
			new ExplodeTask(item, position, radius, false),
			new ValueOperatorTask(new IntRefOperator(ValueDict.CURRENT_HP, ValueDict.TARGET_POWER, percent, ValueType.Percent, new object[] { item }),
				ValueOperatorTask.SourceType.OtherCamp, source));
		// The player receives an Explode message only when its controller is an AbsItem; otherwise
		// the target is null and nothing happens.
		Handle(item, inputController as AbsItem, MessageType.Explode, item);
	}
}
