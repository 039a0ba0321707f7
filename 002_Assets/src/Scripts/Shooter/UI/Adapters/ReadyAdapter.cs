/*
 * Fills the mission-ready panel from the current PlayingSceneParam: name, description, required
 * weapon powers, energy cost, mission-type badge, drops and the three task targets with their
 * completion stars. PVP missions swap the normal section for an enemy section with the enemy's
 * weapons, summed power and up to three rewards. The player's two weapons are matched to the
 * machine-gun and sniper rows by weapon type. Each match is passed to CheckPower, which shows one
 * of three background sprites. The same weapon info is also stored on the matching click
 * components.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;

public class ReadyAdapter : MonoBehaviour 
{
	//任务名称
	public UILabel missionName;
	//任务描述
	public UILabel missionDescription;
	//武器信息
	public UILabel machineGunPower;
	public UILabel sniperPower;
	public UILabel energyCost;
	public UISprite machineGunPowerBg;
	public UISprite sniperPowerBg;
	public UISprite machineGunPowerPassBg;
	public UISprite sniperPowerPassBg;
	public UISprite machineGunPowerRedBg;
	public UISprite sniperPowerRedBg;
	//任务类型
	public UISprite missionTypeBg;
	//任务掉落
	public UISprite drop1;
	public UISprite drop2;
	public UISprite drop3;
	//任务目标
	public UILabel targetLabel1;
	public UILabel targetLabel2;
	public UILabel targetLabel3; 
	public UISprite targetIcon1;
	public UISprite targetIcon2;
	public UISprite targetIcon3;
	public GameObject readyNormal;
	public GameObject readyPvp;
	public UILabel enemyName;
	public UISprite enemyWeapon1;
	public UISprite enemyWeapon2;
	public UILabel enemyPower;
	public UISprite enemyRewardIcon1;
	public UILabel enemyRewardLabel1;
	public UISprite enemyRewardIcon2;
	public UILabel enemyRewardLabel2;
	public UISprite enemyRewardIcon3;
	public UILabel enemyRewardLabel3;
	
	/// <summary>
	/// Reset must be called each time the scene parameter changes, because all values are read from
	/// it fresh on every call.
	/// </summary>
	public void Reset()
	{
		PlayingSceneParam playingSceneParam = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
		
		//Assign name
		missionName.text = playingSceneParam.missionInfo.name;
		missionDescription.text = playingSceneParam.missionInfo.mission_info;
		machineGunPower.text = playingSceneParam.missionInfo.machine_gun_power.ToString();
		sniperPower.text = playingSceneParam.missionInfo.sniper_power.ToString();
		// The free-energy flag in the game context overrides the mission's cost and shows 0.
		if(Singleton<GameContext>.Instance.tmp_energy_free)
		{
			energyCost.text = "0";
		}
		else
		{
			energyCost.text = playingSceneParam.missionInfo.energy_cost.ToString();
		}

		// Highest and PVP share one badge; a type that matches no case leaves the previous badge
		// unchanged.
		switch(playingSceneParam.missionInfo.type)
		{
		case (int)MissionType.Safety:
			NGUIRes.SetIcon(missionTypeBg,"UI/All0.lvstyle_01",true);
			break;
		case (int)MissionType.Event:
			NGUIRes.SetIcon(missionTypeBg,"UI/All0.lvstyle_06",true);
			break;
		case (int)MissionType.Training:
			NGUIRes.SetIcon(missionTypeBg,"UI/All0.lvstyle_05",true);
			break;
		case (int)MissionType.Old:
			NGUIRes.SetIcon(missionTypeBg,"UI/All0.lvstyle_02",true);
			break;
		case (int)MissionType.Hard:
			NGUIRes.SetIcon(missionTypeBg,"UI/All0.lvstyle_03",true);
			break;
		case (int)MissionType.Highest:
		case (int)MissionType.PVP:
			NGUIRes.SetIcon(missionTypeBg,"UI/All0.lvstyle_04",true);
			break;
			
		}

		if(playingSceneParam.missionInfo.type == (int)MissionType.PVP)
		{
			readyNormal.SetActiveRecursively(false);
			readyPvp.SetActiveRecursively(true);
			WeaponInfo enemyWeaponInfo1 = ShooterData.Instance.GetWeaponInfo(playingSceneParam.enemyInfo.Weapon1);
			WeaponInfo enemyWeaponInfo2 = ShooterData.Instance.GetWeaponInfo(playingSceneParam.enemyInfo.Weapon2);
			NGUIRes.SetText(enemyName,playingSceneParam.enemyInfo.Name);
			// Shows the sum of both enemy weapons, for example 40 + 55 gives "Power: 95".
			NGUIRes.SetText(enemyPower,string.Format("Power: {0}",enemyWeaponInfo1.power + enemyWeaponInfo2.power));
			NGUIRes.SetIcon(enemyWeapon1,enemyWeaponInfo1.icon_id,true);
			NGUIRes.SetIcon(enemyWeapon2,enemyWeaponInfo2.icon_id,true);
			// Any exception while filling the three reward slots is logged instead of aborting
			// Reset. Slots not reached before the exception keep their previous content, and the
			// rest of the panel is still filled.
			try 
			{
				if(playingSceneParam.enemyInfo.Rewards != null)
				{
					NGUIRes.SetIcon(enemyRewardIcon1,playingSceneParam.enemyInfo.Rewards.GetReward(0).ItemIcon,true);
					NGUIRes.SetText(enemyRewardLabel1,playingSceneParam.enemyInfo.Rewards.GetReward(0).ItemCount.ToString());
					NGUIRes.SetIcon(enemyRewardIcon2,playingSceneParam.enemyInfo.Rewards.GetReward(1).ItemIcon,true);
					NGUIRes.SetText(enemyRewardLabel2,playingSceneParam.enemyInfo.Rewards.GetReward(1).ItemCount.ToString());
					NGUIRes.SetIcon(enemyRewardIcon3,playingSceneParam.enemyInfo.Rewards.GetReward(2).ItemIcon,true);
					NGUIRes.SetText(enemyRewardLabel3,playingSceneParam.enemyInfo.Rewards.GetReward(2).ItemCount.ToString());
				}
			}
			catch(System.Exception e)
			{
				Debug.LogException(e);
			}
				   
		}
		else
		{
			readyNormal.SetActiveRecursively(true);
			readyPvp.SetActiveRecursively(false);
		}

		// Reads the player's two equipped weapons from the game context.
		WeaponInfo weaponInfo1 = ShooterData.Instance.GetWeaponInfo(Singleton<GameContext>.Instance.player_weapon1);
		WeaponInfo weaponInfo2 = ShooterData.Instance.GetWeaponInfo(Singleton<GameContext>.Instance.player_weapon2);

		NGUIClick machineGunPowerBgClick = machineGunPowerBg.GetComponent<NGUIClick>();
		NGUIClick sniperPowerBgClick = sniperPowerBg.GetComponent<NGUIClick>();

		NGUIClick machineGunPowerRedBgClick = machineGunPowerRedBg.GetComponent<NGUIClick>();
		NGUIClick sniperPowerRedBgClick = sniperPowerRedBg.GetComponent<NGUIClick>();
		

		// When player_weapon1 has type 1, it is checked against the machine-gun requirement and
		// weapon2 against the sniper requirement. Otherwise the pair is swapped, so each row
		// always gets the weapon matched to it. The click components receive the same weapon that
		// was checked for their row.
		if(weaponInfo1.type == 1)
		{
			CheckPower(playingSceneParam.missionInfo.machine_gun_power,weaponInfo1,machineGunPowerBg,machineGunPowerPassBg,machineGunPowerRedBg);
			CheckPower(playingSceneParam.missionInfo.sniper_power,weaponInfo2,sniperPowerBg,sniperPowerPassBg,sniperPowerRedBg);
			machineGunPowerBgClick.obj = weaponInfo1;
			sniperPowerBgClick.obj = weaponInfo2;

			machineGunPowerRedBgClick.obj = weaponInfo1;
			sniperPowerRedBgClick.obj = weaponInfo2;
		}
		else
		{
			CheckPower(playingSceneParam.missionInfo.machine_gun_power,weaponInfo2,machineGunPowerBg,machineGunPowerPassBg,machineGunPowerRedBg);
			CheckPower(playingSceneParam.missionInfo.sniper_power,weaponInfo1,sniperPowerBg,sniperPowerPassBg,sniperPowerRedBg);

			sniperPowerBgClick.obj = weaponInfo1;
			machineGunPowerBgClick.obj = weaponInfo2;

			machineGunPowerRedBgClick.obj = weaponInfo2;
			sniperPowerRedBgClick.obj = weaponInfo1;
		}

		// Empty drop ids are skipped, leaving that drop sprite as it was.
		if(!string.IsNullOrEmpty(playingSceneParam.missionInfo.drop_item1))
		{
			NGUIRes.SetIcon(drop1,ShooterData.Instance.GetItemInfo(playingSceneParam.missionInfo.drop_item1).icon,true);
		}
		if(!string.IsNullOrEmpty(playingSceneParam.missionInfo.drop_item2))
		{
			NGUIRes.SetIcon(drop2,ShooterData.Instance.GetItemInfo(playingSceneParam.missionInfo.drop_item2).icon,true);
		}
		if(!string.IsNullOrEmpty(playingSceneParam.missionInfo.drop_item3))
		{
			NGUIRes.SetIcon(drop3,ShooterData.Instance.GetItemInfo(playingSceneParam.missionInfo.drop_item3).icon,true);
		}
		
		// When the list is present it must hold at least three entries, because indexes 0 to 2 are
		// read. A completed task gets a filled star, otherwise an empty frame.
		if(playingSceneParam.missionInfo.taskInfos != null)
		{
			targetLabel1.text = playingSceneParam.missionInfo.taskInfos[0].name;
			targetLabel2.text = playingSceneParam.missionInfo.taskInfos[1].name;
			targetLabel3.text = playingSceneParam.missionInfo.taskInfos[2].name;

			if(playingSceneParam.missionInfo.isTask1Complete)
			{
				NGUIRes.SetIcon(targetIcon1,"UI/All0.star_01",true);
			}
			else
			{
				NGUIRes.SetIcon(targetIcon1,"UI/All0.starframe_01",true);
			}
			if(playingSceneParam.missionInfo.isTask2Complete)
			{
				NGUIRes.SetIcon(targetIcon2,"UI/All0.star_01",true);
			}
			else
			{
				NGUIRes.SetIcon(targetIcon2,"UI/All0.starframe_01",true);
			}
			if(playingSceneParam.missionInfo.isTask3Complete)
			{
				NGUIRes.SetIcon(targetIcon3,"UI/All0.star_01",true);
			}
			else
			{
				NGUIRes.SetIcon(targetIcon3,"UI/All0.starframe_01",true);
			}
		}
	}

	/// <summary>
	/// Enables exactly one of three sprites. With a required power of 100, a weapon power of 120
	/// shows passBg, 75 shows bg because it reaches the 70 threshold, and 60 shows redBg.
	/// </summary>
	private void CheckPower(int power,WeaponInfo weaponInfo,UISprite bg,UISprite passBg,UISprite redBg)
	{
		if(weaponInfo.power >= power)
		{
			bg.enabled = false;
			passBg.enabled = true;
			redBg.enabled = false;
		}
		else if(weaponInfo.power >= power * 0.7f)
		{
			bg.enabled = true;
			passBg.enabled = false;
			redBg.enabled = false;
		}
		else
		{
			bg.enabled = false;
			passBg.enabled = false;
			redBg.enabled = true;
		}
	}

}
