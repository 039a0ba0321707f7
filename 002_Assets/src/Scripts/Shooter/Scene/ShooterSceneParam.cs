/*
 * Defines the parameter objects that shooter scenes hand to each other through SceneManager, plus
 * a lookup with a fallback. GetSceneParam returns whatever SceneManager holds for a scene. When
 * nothing is stored, it builds hard-coded test data for the main or playing scene, stores it in
 * SceneManager and returns it, so later lookups find the stored copy.
 */
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Games;
using Jalrinor.Scenes;
using UnityEngine;

using ServerProto = com.veltevia.gameserver.shooter.ShooterResponse.Types;

public class ShooterSceneParam : SceneParam
{
    public static T GetSceneParam<T>(string sceneName) where T : ShooterSceneParam
    {
        SceneParam sceneParam = SceneManager.Instance.GetSceneParam(sceneName);
        if (sceneParam != null)
            return sceneParam as T;

        return GetSceneParamDebug<T>(sceneName);
    }

    public static T GetSceneParamDebug<T>(string sceneName) where T : ShooterSceneParam
    {
        ShooterSceneParam param = null;
        // Any scene name other than these two leaves param null, and that null is still stored and
        // returned.
        switch(sceneName)
        {
            case "ShooterMain":
                param = new MainSceneParam();
                (param as MainSceneParam).uiStateName = "STATE_MAIN";
                break;
            case "ShooterPlaying":
                param = new PlayingSceneParam();
                // The fallback also writes the mission id into GameContext, so it changes shared
                // state as well as building the param.
                Singleton<GameContext>.Instance.tmp_current_mission = "MissionInfo_07";
                (param as PlayingSceneParam).missionInfo = ShooterData.Instance.GetDataItem<MissionInfo>(Singleton<GameContext>.Instance.tmp_current_mission);
                (param as PlayingSceneParam).missionInfo.time = 1000;
                (param as PlayingSceneParam).missionInfo.type = 1;
                (param as PlayingSceneParam).missionInfo.night_vision = false;
                (param as PlayingSceneParam).missionInfo.Init();
                // Init runs only after time, type and night_vision are overwritten, so it sees
                // those values.
                ServerProto.ShooterUser.Builder playerInfo = new ServerProto.ShooterUser.Builder();
                playerInfo.PublicId = "PublicId";
                playerInfo.Name = "Test Player";
                playerInfo.Score = 100;
                playerInfo.Rank = 12;
                playerInfo.Level = 2;
                playerInfo.Medal = 99;
                playerInfo.Challengers = string.Empty;
                playerInfo.Weapon1 = "WeaponInfo_01";
                playerInfo.Weapon1Levels = "1,1,1,1";
                playerInfo.Weapon2 = "WeaponInfo_02";
                playerInfo.Weapon2Levels = "2,2,2,2";
                (param as PlayingSceneParam).playerInfo = playerInfo.Build();

                ServerProto.Rewards.Builder reward = new ServerProto.Rewards.Builder();
                ServerProto.Reward.Builder one = new ServerProto.Reward.Builder();
                one.ItemTitle = "ItemTitle1";
                one.ItemId = "item01";
                one.ItemIcon = "UI/All0.money_02";
                one.ItemCount = 10;
                // Each reward is built before the same builder's fields are overwritten for the
                // next one, giving three rewards with counts 10, 100 and 1000.
                reward.AddReward(one.Build());

                one.ItemTitle = "ItemTitle2";
                one.ItemId = "item02";
                one.ItemIcon = "UI/All0.gold_02";
                one.ItemCount = 100;
                reward.AddReward(one.Build());

                one.ItemTitle = "ItemTitle3";
                one.ItemId = "item03";
                one.ItemIcon = "UI/All0.power_02";
                one.ItemCount = 1000;
                reward.AddReward(one.Build());

                // The player builder is reused for the enemy. Rewards, name, level, rank and medal
                // reward are set on top, while PublicId, score, medal and weapons carry over from
                // the player values. The player message was built earlier, so it has no rewards.
                playerInfo.Rewards = reward.Build();
                // UnityEngine.Random.value is a float from 0 to 1, giving a name such as
                // Enemy0.42.
                playerInfo.Name = "Enemy" + Random.value;
                playerInfo.Level = 5;
                playerInfo.Rank = 5;
                playerInfo.MedalReward = 30;
                (param as PlayingSceneParam).enemyInfo = playerInfo.Build();
                break;
        }

        // Storing the param makes later GetSceneParam calls for this scene return it instead of
        // rebuilding it.
        SceneManager.Instance.SetSceneParam(sceneName, param);

        return param as T;
    }

    public static void SetSceneParam(string sceneName, ShooterSceneParam sceneParam)
    {
        SceneManager.Instance.SetSceneParam(sceneName, sceneParam);
    }
}

public class MainSceneParam : ShooterSceneParam
{
    /// <summary>
    /// Set to STATE_MAIN by the fallback.
    /// </summary>
    public string uiStateName;
    public object[] messages;
}

public class PlayingSceneParam : ShooterSceneParam
{
    /// <summary>
    /// Mission data for the playing scene, set by the fallback from the MissionInfo_07 entry.
    /// </summary>
    public MissionInfo missionInfo;
    public ServerProto.ShooterUser playerInfo;
    /// <summary>
    /// The fallback builds this from the player's builder with its own name, level, rank, medal
    /// reward and rewards.
    /// </summary>
    public ServerProto.ShooterUser enemyInfo;
}
