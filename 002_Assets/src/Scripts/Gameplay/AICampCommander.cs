/*
 * Spawns and tracks the enemy side of a shooter mission. Awake reads the mission's AI entries and
 * builds one object pool per character prefab path, and Start fills those pools over several
 * frames before the entries start listening for their generation conditions. Each Spawn call runs
 * a coroutine that waits for room and for the entry's delay, then takes an object from the pool,
 * configures it by controller type and registers it. When a combatant dies, its rewards and kill
 * counters are added. Once every required entry has been generated and no non-hostage combatant is
 * left, a delayed win is posted.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Jalrinor.Shooter.Messages;
using Jalrinor.Excel;
using Jalrinor.Assets.XmlDocs;
using Jalrinor.Assets;
using Jalrinor.Res;
using Jalrinor.Cs;
using System;
using Jalrinor.Resources;
using Jalrinor.Scenes;

public class AICampCommander : CampCommander
{
	public const int groupCount = 100;

	/// <summary>
	/// Spawn cap: SpawnC holds each new spawn while more than this many combatants are registered.
	/// </summary>
	public const int characCount = 100;

	/// <summary>
	/// Object pools keyed by character prefab path, one per distinct path in aiInfos; NewCombatant
	/// retains from the pool that matches its entry's path.
	/// </summary>
	public Dictionary<string, GameObjectRecycle> gorDict;

	/// <summary>
	/// AI entries for the current mission; each entry's generated flag feeds Done.
	/// </summary>
	public List<AIInfo> aiInfos;

	public int spawned;

	/// <summary>
	/// True once every entry is generated, except entries whose gen_condition contains carrier_gen
	/// or whose tag contains Hostage, which never hold up the result; an empty list gives true.
	/// </summary>
	public override bool Done
	{
		get
		{
			for (int i = 0; i < aiInfos.Count; i++)
			{
				AIInfo info = aiInfos[i];
				if (!info.generated)
				{
					if (info.gen_condition.Contains("carrier_gen"))
					{
						continue;
					}
					if (info.tag.Contains("Hostage"))
					{
						continue;
					}
					if (!info.generated)
					{
						return false;
					}
				}
			}
			return true;
		}
	}

	private float spawnTime;

	private bool isEnabled = true;

	/// <summary>
	/// Counts the PVP enemies already given stats from the opponent's data. The first gets full
	/// stats and later ones get reduced stats, and once this is above zero NewCombatant may skip a
	/// PVP spawn.
	/// </summary>
	private int pvpCount;

	/// <summary>
	/// Sets this commander to Camp1 and builds the pools from the entries' character paths, so both
	/// exist before the warm-up started in Start.
	/// </summary>
	public override void Awake()
	{
		base.Awake();
		camp = Camp.Camp1;
		aiInfos = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying").missionInfo.AIInfos();
		gorDict = GameObjectRecycle.Pools(aiInfos.ConvertAll(info => info.characterInfo.path));
	}

	private void Start()
	{
		WarmUp();
	}

	private void OnDestroy()
	{
		if (aiInfos == null)
		{
			return;
		}
		for (int i = 0; i < aiInfos.Count; i++)
		{
			AIInfo info = aiInfos[i];
			info.StopListeningGen();
		}
	}

	private void WarmUp()
	{
		StartCoroutine(WarmUpC());
	}

	/// <summary>
	/// Waits one frame, then retains each pool's count of objects with Retain(false), yielding a
	/// frame per pool to spread the cost; generation listening starts only after all pools are
	/// filled, so spawns triggered by those listeners come after the warm-up.
	/// </summary>
	private IEnumerator WarmUpC()
	{
		yield return null;
		HashSet<string> keys = new HashSet<string>(gorDict.Keys);
		foreach (string key in keys)
		{
			if (key != null)
			{
				GameObjectRecycle gor = gorDict[key];
				for (int i = 0; i < gor.count; i++)
				{
					gor.Retain(false);
				}
				yield return null;
			}
		}
		for (int i = 0; i < aiInfos.Count; i++)
		{
			AIInfo aiInfo = aiInfos[i];
			aiInfo.StartListeningGen();
		}
	}

	/// <summary>
	/// Besides the base removal, any combatant carrying an AIInfo increments its group's and its
	/// character's kill counters in GameContext. This happens whether or not the base call actually
	/// removed it, and for Disappear events as well as deaths.
	/// </summary>
	public override void RemoveCombatant(AbsCombatantController combatant)
	{
		base.RemoveCombatant(combatant);
		if (combatant is IAIInfo)
		{
			AIInfo aiInfo = ((IAIInfo)combatant).Info;
			string groupKilledKey = "group_" + StringUtils.FloatStrToIntStr(aiInfo.group_id) + "_killed";
			GameContext.Instance.SetKv(groupKilledKey, (int groupKilled) => groupKilled + 1);
			GameContext.Instance.SetKv(aiInfo.character_id + "_killed", (int killed) => killed + 1);
		}
	}

	public override void OnCombatantEvent(AbsItemController<CombatantStateType> combatant, CombatantStateType itemStateType)
	{
		switch (itemStateType)
		{
		case CombatantStateType.Die:
		{
			AbsCombatantController dead = (AbsCombatantController)combatant;
			GameContext.Instance.player_exp_tmp += dead.characterInfo.exp;
			GameContext.Instance.player_money_tmp += dead.characterInfo.money;
			RemoveCombatant(dead);
			// Win check: every required entry is generated and no non-hostage combatant is left.
			// The game-over post is delayed by 0.3 seconds when the last death was a soldier and
			// by 0.1 otherwise, and PVP missions post STATE_PVP_WIN instead of STATE_WIN.
			if (Done && GetAvailableCount() <= 0)
			{
				if (SingletonScript<GameManager>.Instance.playingSceneParam.missionInfo.type == (int)MissionType.PVP)
				{
					SingletonScript<Handler>.Instance.HandleDelay(delegate
					{
						GameManager.Post(global::GameEvent.GameEventType.GameOver, "STATE_PVP_WIN");
					}, 0.1f);
				}
				else
				{
					SingletonScript<Handler>.Instance.HandleDelay(delegate
					{
						GameManager.Post(global::GameEvent.GameEventType.GameOver, "STATE_WIN");
					}, (dead is AISoldierController) ? 0.3f : 0.1f);
				}
			}
			if (SysInfoManager.IsSysLevelHigh)
			{
				Platform.UpdateQuest("ACHIEVEMENT_ID", 1);
			}
			break;
		}
		case CombatantStateType.Disappear:
		case CombatantStateType.DisappearFailed:
			RemoveCombatant((AbsCombatantController)combatant);
			break;
		}
	}

	/// <summary>
	/// Ignored after Disable; a coroutine that has already started keeps running.
	/// </summary>
	public virtual void Spawn(AIInfo aiInfo)
	{
		if (isEnabled)
		{
			StartCoroutine(SpawnC(aiInfo));
		}
	}

	/// <summary>
	/// Returns at once for a null entry. Otherwise it waits frame by frame while the registry is
	/// over characCount, then waits the entry's generateTime and builds the combatant; PostSpawn
	/// registers it, and a null result registers nothing.
	/// </summary>
	public IEnumerator SpawnC(AIInfo aiInfo)
	{
		if (aiInfo == null)
		{
			yield break;
		}
		lock (combatants)
		{
			while (combatants.Count > characCount)
			{
				yield return null;
			}
		}
		yield return new WaitForSeconds(aiInfo.generateTime);
		AbsCombatantController combatant = NewCombatant(aiInfo);
		PostSpawn(aiInfo, (combatant != null) ? combatant.gameObject : null);
	}

	public virtual void PostSpawn(AIInfo aiInfo, GameObject go)
	{
		if (go != null)
		{
			AbsCombatantController combatant = go.GetComponent<AbsCombatantController>();
			AddCombatant(combatant);
		}
	}

	/// <summary>
	/// Takes a pooled object for the entry, places it at the entry's spawn mission point under this
	/// transform, and configures it by controller type. Returns null for a null entry or character,
	/// for oil prefabs on a low system level, when no pooled object is obtained, and for objects
	/// without an AbsCombatantController, such as oil drums.
	/// </summary>
	public AbsCombatantController NewCombatant(AIInfo aiInfo)
	{
		if (aiInfo == null || aiInfo.characterInfo == null)
		{
			return null;
		}
		GameObject spawnPoint = SingletonScript<MissionTerrain>.Instance.FindMissionPoint(aiInfo.spawn_id).gameObject;
		if (!SysInfoManager.IsSysLevelHigh && aiInfo.characterInfo.path.Contains("oil"))
		{
			return null;
		}
		PlayingSceneParam playingSceneParam = SceneManager.Instance.GetSceneParam("ShooterPlaying") as PlayingSceneParam;
		GameObjectRecycle.GoRecycleItem goRecycleItem = null;
		// In a PVP mission with opponent data, each spawn after the first PVP enemy has an even
		// chance of being skipped: the entry is marked generated, so Done can still become true,
		// and null is returned.
		if (playingSceneParam != null && playingSceneParam.missionInfo.type == (int)MissionType.PVP && playingSceneParam.enemyInfo != null && pvpCount > 0 && UnityEngine.Random.value > 0.5f)
		{
			aiInfo.generated = true;
		}
		else
		{
			goRecycleItem = gorDict[aiInfo.characterInfo.path].Retain();
		}
		if (goRecycleItem == null || goRecycleItem.go == null)
		{
			return null;
		}
		GameObject go = goRecycleItem.go;
		go.SetActiveRecursively(true);
		go.name = aiInfo.ID;
		go.transform.parent = transform;
		go.transform.position = spawnPoint.transform.position;
		AbsCombatantController combatant = go.GetComponent<AbsCombatantController>();
		if (combatant != null)
		{
			// The spawn point's blindage becomes the combatant's current cover, and the recycle
			// item is kept so the object can go back to its pool.
			combatant.CurrentBlindage = spawnPoint.GetComponent<AbsBlindage>();
			combatant.recycleItem = goRecycleItem;
			MissionPoint[] missionPoints = combatant.GetComponentsInChildren<MissionPoint>();
			if (missionPoints != null && missionPoints.Length > 0)
			{
				for (int i = 0; i < missionPoints.Length; i++)
				{
					missionPoints[i].enabled = true;
				}
			}
		}
		else
		{
			// Objects without a combatant controller are set up as oil drums with this camp and
			// their own copy of the character data.
			OilDrumController oilDrum = go.GetComponentInChildren<OilDrumController>();
			if (oilDrum != null)
			{
				oilDrum.camp = camp;
				oilDrum.characterInfo = aiInfo.characterInfo.DeepClone();
				oilDrum.recycleItem = goRecycleItem;
			}
		}
		// The per-type setup below is selected by the controller's type through
		// ShooterMessageHelper.OnType.
		ShooterMessageHelper.OnType(combatant).Case(delegate(AISoldierController controller)
		{
			PlayingSceneParam sceneParam = SceneManager.Instance.GetSceneParam("ShooterPlaying") as PlayingSceneParam;
			NavMeshAgent agent = controller.GetComponent<NavMeshAgent>();
			if (agent != null)
			{
				agent.enabled = false;
			}
			// Info is cleared before it is reassigned. The zeroed generateTime and warningTime are
			// written to the shared entry, so a later spawn from the same entry also sees zero
			// times.
			controller.Info = null;
			controller.Info = aiInfo;
			controller.Info.generateTime = 0f;
			controller.Info.warningTime = 0f;
			controller.Info.CalcAI();
			if (sceneParam != null && sceneParam.missionInfo.type == (int)MissionType.PVP && sceneParam.enemyInfo != null)
			{
				// The first PVP enemy takes the opponent's full stats. Each weapon's power is
				// power_init × (1 + sum of its four levels × power_up_percent), so 100 with levels
				// 1,2,3,4 and 0.05 gives 150. Adding a second weapon at 90 gives power 240, atk
				// 240 / 15 = 16, and hp equal to the level's hp.
				if (pvpCount == 0)
				{
					// Levelup rows are indexed from zero, so level 1 reads the first row; each
					// levels string must split into at least four entries.
					Levelup levelup = ShooterData.Instance.SelectAll<Levelup>()[sceneParam.enemyInfo.Level - 1];
					aiInfo.characterInfo.name = sceneParam.enemyInfo.Name;
					aiInfo.characterInfo.weapon1 = sceneParam.enemyInfo.Weapon1;
					aiInfo.characterInfo.weapon2 = sceneParam.enemyInfo.Weapon2;
					WeaponInfo weapon1Info = ShooterData.Instance.GetDataItem<WeaponInfo>(aiInfo.characterInfo.weapon1);
					WeaponInfo weapon2Info = ShooterData.Instance.GetDataItem<WeaponInfo>(aiInfo.characterInfo.weapon2);
					string[] weapon1Levels = sceneParam.enemyInfo.Weapon1Levels.Split(',');
					string[] weapon2Levels = sceneParam.enemyInfo.Weapon2Levels.Split(',');
					int power1 = (int)(weapon1Info.power_init * (1f + (int.Parse(weapon1Levels[0]) + int.Parse(weapon1Levels[1]) + int.Parse(weapon1Levels[2]) + int.Parse(weapon1Levels[3])) * weapon1Info.power_up_percent));
					int power2 = (int)(weapon2Info.power_init * (1f + (int.Parse(weapon2Levels[0]) + int.Parse(weapon2Levels[1]) + int.Parse(weapon2Levels[2]) + int.Parse(weapon2Levels[3])) * weapon2Info.power_up_percent));
					aiInfo.characterInfo.power = power1 + power2;
					aiInfo.characterInfo.atk = (power1 + power2) / 15;
					aiInfo.characterInfo.hp = levelup.hp * 1;
					aiInfo.characterInfo.level = sceneParam.enemyInfo.Level;
				}
				else
				{
					// Later PVP enemies use the same formula scaled down: with the 240 total
					// above, power is 40, atk is 240 / 160 = 1, and hp is a quarter of the level's
					// hp.
					Levelup levelup = ShooterData.Instance.SelectAll<Levelup>()[sceneParam.enemyInfo.Level - 1];
					aiInfo.characterInfo.name = sceneParam.enemyInfo.Name + string.Empty;
					aiInfo.characterInfo.weapon1 = sceneParam.enemyInfo.Weapon1;
					aiInfo.characterInfo.weapon2 = sceneParam.enemyInfo.Weapon2;
					WeaponInfo weapon1Info = ShooterData.Instance.GetDataItem<WeaponInfo>(aiInfo.characterInfo.weapon1);
					WeaponInfo weapon2Info = ShooterData.Instance.GetDataItem<WeaponInfo>(aiInfo.characterInfo.weapon2);
					string[] weapon1Levels = sceneParam.enemyInfo.Weapon1Levels.Split(',');
					string[] weapon2Levels = sceneParam.enemyInfo.Weapon2Levels.Split(',');
					int power1 = (int)(weapon1Info.power_init * (1f + (int.Parse(weapon1Levels[0]) + int.Parse(weapon1Levels[1]) + int.Parse(weapon1Levels[2]) + int.Parse(weapon1Levels[3])) * weapon1Info.power_up_percent));
					int power2 = (int)(weapon2Info.power_init * (1f + (int.Parse(weapon2Levels[0]) + int.Parse(weapon2Levels[1]) + int.Parse(weapon2Levels[2]) + int.Parse(weapon2Levels[3])) * weapon2Info.power_up_percent));
					aiInfo.characterInfo.power = (power1 + power2) / 6;
					aiInfo.characterInfo.atk = (power1 + power2) / 160;
					aiInfo.characterInfo.hp = levelup.hp / 4;
					aiInfo.characterInfo.level = sceneParam.enemyInfo.Level;
				}
				pvpCount++;
			}
			// The controller gets its own copy, so runtime changes such as current HP stay off the
			// shared entry.
			controller.characterInfo = aiInfo.characterInfo.DeepClone();
			// On a low system level, soldiers start at a third of their HP, so 300 hp gives
			// currentHp 100.
			if (!SysInfoManager.IsSysLevelHigh)
			{
				controller.characterInfo.currentHp = controller.characterInfo.hp / 3;
			}
			else
			{
				controller.characterInfo.currentHp = controller.characterInfo.hp;
			}
			controller.InitAnimInfo();
			// TNT soldiers get a TNT prefab in the left hand instead of weapons, and their enemy
			// tag is enabled before Restart.
			if (controller.Info.tag.Equals("TNT"))
			{
				GameObject tnt = ResManager.Instantiate<GameObject>("Prefabs/Enemy/TNT_01");
				tnt.transform.parent = controller.leftInfo.handTrans;
				tnt.transform.localPosition = Vector3.zero;
				tnt.transform.localEulerAngles = Vector3.zero;
				if (controller.infoTag != null)
				{
					((EnemyTag)controller.infoTag).characterInfo = controller.characterInfo;
					((EnemyTag)controller.infoTag).Enabled = true;
					((EnemyTag)controller.infoTag).Reset();
				}
				controller.Restart();
			}
			else
			{
				WeaponInfo weaponInfo1 = ShooterData.Instance.GetDataItem<WeaponInfo>(aiInfo.characterInfo.weapon1);
				WeaponInfo weaponInfo2 = ShooterData.Instance.GetDataItem<WeaponInfo>(aiInfo.characterInfo.weapon2);
				if (weaponInfo1 != null)
				{
					// Weapons load through callbacks. The second weapon is created only inside the
					// first one's callback, and Restart runs only after the weapons are attached.
					AbsWeapon.CreateWeapon(weaponInfo1.ID, delegate(AbsWeapon weapon)
					{
						if (weapon)
						{
							weapon.isRandomTrajectory = true;
							weapon.SetWeaponInfo(weaponInfo1);
							controller.AddWeapon(weapon);
							controller.ChangeWeapon(weapon);
							if (weaponInfo2 != null)
							{
								AbsWeapon.CreateWeapon(weaponInfo2.ID, delegate(AbsWeapon w)
								{
									if (w)
									{
										w.isRandomTrajectory = true;
										w.SetWeaponInfo(weaponInfo2);
										controller.AddWeapon(w);
										controller.ChangeWeapon(w);
										// Switching back leaves the first weapon equipped while
										// the soldier holds both.
										controller.ChangeWeapon(weapon);
										if (controller.infoTag != null)
										{
											((EnemyTag)controller.infoTag).characterInfo = controller.characterInfo;
											((EnemyTag)controller.infoTag).Reset();
										}
										controller.Restart();
									}
								});
							}
							else
							{
								if (controller.infoTag != null)
								{
									((EnemyTag)controller.infoTag).characterInfo = controller.characterInfo;
									((EnemyTag)controller.infoTag).Reset();
								}
								controller.Restart();
							}
						}
					});
				}
				else
				{
					if (controller.infoTag != null)
					{
						((EnemyTag)controller.infoTag).characterInfo = controller.characterInfo;
						((EnemyTag)controller.infoTag).Reset();
					}
					controller.Restart();
				}
			}
		}).Case(delegate(AICarrierController controller)
		{
			// Carriers start at full HP with their NavMeshAgent disabled before Restart.
			controller.GetComponent<NavMeshAgent>().enabled = false;
			controller.Info = aiInfo;
			controller.characterInfo = aiInfo.characterInfo.DeepClone();
			controller.characterInfo.currentHp = controller.characterInfo.hp;
			if (controller.infoTag != null)
			{
				((EnemyTag)controller.infoTag).characterInfo = controller.characterInfo;
				((EnemyTag)controller.infoTag).Reset();
			}
			controller.Restart();
		}).Case(delegate(AICarrierController controller)
		{
			MeshRenderer[] renderers = controller.GetComponentsInChildren<MeshRenderer>();
			if (renderers != null && renderers.Length > 0)
			{
				for (int i = 0; i < renderers.Length; i++)
				{
					renderers[i].enabled = true;
				}
			}
		});
		return combatant;
	}

	/// <summary>
	/// Stops further spawning through Spawn and halts the behavior tree of every registered
	/// combatant.
	/// </summary>
	public void Disable()
	{
		isEnabled = false;
		for (int i = 0; i < combatants.Count; i++)
		{
			combatants[i].behaviorTree.StopBt();
		}
	}

	/// <summary>
	/// Hostages are not counted, so the win check sees zero once only hostages remain.
	/// </summary>
	public override int GetAvailableCount()
	{
		int count = 0;
		for (int i = 0; i < combatants.Count; i++)
		{
			AbsCombatantController combatant = combatants[i];
			if (!(combatant is AIHostageController))
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Returns the first non-hostage; if there is none, it falls back to the base, which returns
	/// the first entry.
	/// </summary>
	public override AbsCombatantController GetAvailableOne()
	{
		for (int i = 0; i < combatants.Count; i++)
		{
			AbsCombatantController combatant = combatants[i];
			if (!(combatant is AIHostageController))
			{
				return combatants[i];
			}
		}
		return base.GetAvailableOne();
	}
}
