/*
 * Two UI states for the shooter's panels. The PvP defeat state records the loss in the shared game
 * context and fills the defeat panel with the player's name, rank icon and up to three enemy
 * rewards at half count. A background job then adds those same halved rewards to the inventory,
 * and the panel's entrance tweens replay. The level-up dialog grants its level reward as soon as
 * it opens and reveals its widgets, particles and sounds on timers from 0.1 s to 1.7 s. It hides
 * the video icon while shown and shows it again when suppressed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.UI;
using Yx.Cs;
using Jalrinor.Excel;
using Yx.Extension;
using com.veltevia.gameserver.shooter;
using Jalrinor.Excel.Proxy;
using Yx.Tasks;
using com.adfeel.adsdk;

/// <summary>
/// PVP 失败
/// </summary>
public class PvpLoseState : AbsShooterPanelCoroutineUIState
{
    public PvpLoseState()
        : base()
    {
    }

    public override void Reset(AbsUIState fromState, params object[] messages)
    {
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        // Every entry into this state marks the round as lost and adds one to the failure counter,
        // so entering twice counts two failures.
        GameContext.Instance.og_win = false;
        GameContext.Instance.tmp_failed += 1;

        // Turns on the panel named by GoName and all its children before their widgets are filled
        // in below.
        GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);

        PlayingSceneParam pSceneParam = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");

        this.IsAvailable = true;

        //获取怪物掉落
        ShooterResponse.Types.Reward mobReward1 = pSceneParam.enemyInfo.Rewards.GetReward(0);
        // Reward slots 0, 1 and 2 each feed one icon/label pair below and one inventory update in
        // the background job.
        ShooterResponse.Types.Reward mobReward2 = pSceneParam.enemyInfo.Rewards.GetReward(1);
        ShooterResponse.Types.Reward mobReward3 = pSceneParam.enemyInfo.Rewards.GetReward(2);

        var img_user_head = GameObjectPool.Instance.FindComponent<UISprite>("pvplose_01_icon");
        var txt_user_name = GameObjectPool.Instance.FindComponent<UILabel>("pvplose_01_name");
        // The player's name comes from the scene parameters of the "ShooterPlaying" scene, fetched
        // above.
        txt_user_name.text = pSceneParam.playerInfo.Name;
        var txt_user_rank = GameObjectPool.Instance.FindComponent<UILabel>("pvplose_01_rank");
        txt_user_rank.text = "You Lose!";

        var img_user_rank = GameObjectPool.Instance.FindComponent<UISprite>("pvplose_01_icon");
        // The rank number is mapped to a military icon, which is set on the "pvplose_01_icon"
        // sprite.
        NGUIRes.SetIcon(img_user_rank, ShooterData.GetMilitaryIcon(pSceneParam.playerInfo.Rank), true);

        var img_mobReward01 = GameObjectPool.Instance.FindComponent<UISprite>("pvplose_01_star01");
        var txt_mobReward01 = GameObjectPool.Instance.FindComponent<UILabel>("pvplose_01_txt01");

        // A slot is shown only if its item id is neither "medal" nor "score" and does not contain
        // "PVP" (case-sensitive). The background job repeats this same test, so the two must
        // change together or shown rewards will differ from granted ones.
        if (!"medal".Equals(mobReward1.ItemId) && !"score".Equals(mobReward1.ItemId) && !mobReward1.ItemId.Contains("PVP"))
        {
            NGUIRes.SetIcon(img_mobReward01, mobReward1.ItemIcon, true);
            // A loss pays half the reward, using integer division, so a count of 7 shows 3 and a
            // count of 1 shows 0.
            NGUIRes.SetText(txt_mobReward01, (mobReward1.ItemCount / 2).ToString());

            img_mobReward01.enabled = true;
            txt_mobReward01.enabled = true;
        }
        else
        {
            // Filtered slots are switched off explicitly, so a slot shown on an earlier visit to
            // this pooled panel does not stay visible.
            img_mobReward01.enabled = false;
            txt_mobReward01.enabled = false;
        }

        var img_mobReward02 = GameObjectPool.Instance.FindComponent<UISprite>("pvplose_01_star02");
        var txt_mobReward02 = GameObjectPool.Instance.FindComponent<UILabel>("pvplose_01_txt02");

        if (!"medal".Equals(mobReward2.ItemId) && !"score".Equals(mobReward2.ItemId) && !mobReward2.ItemId.Contains("PVP"))
        {
            NGUIRes.SetIcon(img_mobReward02, mobReward2.ItemIcon, true);
            NGUIRes.SetText(txt_mobReward02, (mobReward2.ItemCount / 2).ToString());

            img_mobReward02.enabled = true;
            txt_mobReward02.enabled = true;
        }
        else
        {
            img_mobReward02.enabled = false;
            txt_mobReward02.enabled = false;
        }

        var img_mobReward03 = GameObjectPool.Instance.FindComponent<UISprite>("pvplose_01_star03");
        var txt_mobReward03 = GameObjectPool.Instance.FindComponent<UILabel>("pvplose_01_txt03");

        if (!"medal".Equals(mobReward3.ItemId) && !"score".Equals(mobReward3.ItemId) && !mobReward3.ItemId.Contains("PVP"))
        {
            NGUIRes.SetIcon(img_mobReward03, mobReward3.ItemIcon, true);
            NGUIRes.SetText(txt_mobReward03, (mobReward3.ItemCount / 2).ToString());

            img_mobReward03.enabled = true;
            txt_mobReward03.enabled = true;
        }
        else
        {
            img_mobReward03.enabled = false;
            txt_mobReward03.enabled = false;
        }

        // The inventory writes run as a job handed to ThreadHandler, apart from this coroutine.
        // Each one uses the captured rewards, the "Mission" category and the same halved count
        // that the labels show.
        SingletonScript<ThreadHandler>.Instance.Run
        (
            () =>
            {
                //更新物品信息
                if (!"medal".Equals(mobReward1.ItemId) && !"score".Equals(mobReward1.ItemId) && !mobReward1.ItemId.Contains("PVP"))
                {
                    ShooterData.Instance.UpdateItemInfo("Mission", mobReward1.ItemId, mobReward1.ItemCount / 2, false, false);
                }

                if (!"medal".Equals(mobReward2.ItemId) && !"score".Equals(mobReward2.ItemId) && !mobReward2.ItemId.Contains("PVP"))
                {
                    ShooterData.Instance.UpdateItemInfo("Mission", mobReward2.ItemId, mobReward2.ItemCount / 2, false, false);
                }

                if (!"medal".Equals(mobReward3.ItemId) && !"score".Equals(mobReward3.ItemId) && !mobReward3.ItemId.Contains("PVP"))
                {
                    ShooterData.Instance.UpdateItemInfo("Mission", mobReward3.ItemId, mobReward3.ItemCount / 2, false, false);
                }
            }
        );

        // Both tweens sit on the panel object itself.
        TweenAnchor tweenAnchor = GameObjectPool.Instance.FindComponent<TweenAnchor>("pvplose_01panel");
        TweenAlpha tweenAlpha = GameObjectPool.Instance.FindComponent<TweenAlpha>("pvplose_01panel");

        // Rewinding each tween before enabling it makes the entrance animation replay from its
        // start on every entry instead of staying at its end state.
        tweenAnchor.ResetToBeginning();
        tweenAnchor.enabled = true;

        tweenAlpha.ResetToBeginning();
        tweenAlpha.enabled = true;

        // All setup runs before this single yield, so the coroutine finishes after one frame.
        yield return null;
    }

    public override string Key()
    {
        return "STATE_PVP_LOSE";
    }

    /// <summary>
    /// This state names no previous state to return to.
    /// </summary>
    public override AbsUIState LastState
    {
        get {return null;}
    }

    /// <summary>
    /// Usurp uses this name to find the root panel object to activate.
    /// </summary>
    public override string GoName()
    {
        return "pvplose_01panel";
    }
}

/// <summary>
/// 升级
/// </summary>
public class LevelupState : AbsShooterDialogCoroutineUIState
{
    public LevelupState()
        : base()
    {
    }

    /// <summary>
    /// Returns true, so this dialog reports that the feature view is shown with it.
    /// </summary>
    public override bool IsShowFeatureView()
    {
        return true;
    }

    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        UnityEngine.Debug.Log("usurp");
        GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);

        // The video icon stays hidden while the dialog is up and is shown again in Suppressed.
        Adunion4Unity.Instance.HiddenVideoIcon();

        LevelupAdapter levelupAdapter = GameObjectPool.Instance.FindComponent<LevelupAdapter>("_UI");

        // The reward type and count come from the current level-up entry.
        Levelup levelup = ShooterData.Instance.GetLevelup();
        ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(levelup.type);

        // The reward goes into the inventory at once, before any animation. Here the ItemInfo
        // object is passed with both flags true, unlike the id-based, false/false calls in the PvP
        // defeat state.
        ShooterData.Instance.UpdateItemInfo("Mission", itemInfo, levelup.count, true, true);

        // The level text comes from the shared context's player_level, not from the level-up
        // entry.
        NGUIRes.SetText(levelupAdapter.level, "Level " + GameContext.Instance.player_level);
        NGUIRes.SetIcon(levelupAdapter.rewardIcon, itemInfo.icon, true);
        NGUIRes.SetText(levelupAdapter.rewardCount, "+ " + levelup.count);

        // The money widget stays hidden until the 1.7 s callback enables it again.
        GameObjectPool.Instance.FindComponent<UIWidget>("levelup_01_money01").enabled = false;

        // Every HandleDelay delay counts from this call, not from the previous timer. The title
        // scale and alpha tweens rewind and start after 0.1 s.
        SingletonScript<Handler>.Instance.HandleDelay
        (
              _ =>
              {
                  TweenScale ts = GameObjectPool.Instance.FindComponent<TweenScale>("levelup_01_levelup01");
                  TweenAlpha ta = GameObjectPool.Instance.FindComponent<TweenAlpha>("levelup_01_levelup01");
                  ts.ResetToBeginning();
                  ts.enabled = true;
                  ta.ResetToBeginning();
                  ta.enabled = true;
              }, 0.1f
        );

        // At 0.75 s, the same moment as the first level-up sound, the game time scale is set to 1
        // and a halo particle plays on the level title.
        SingletonScript<Handler>.Instance.HandleDelay
        (
              _ =>
              {
                  SingletonScript<ShooterGameTricker>.Instance.timeScale = 1;
                  //播放特写
                  TaskManager.Instance.Submit(new UIParticleTask("levelup_01_levelup01", "UIHalo101Loader", 1f));
              }, 0.75f
        );

        // At 1.7 s the stat texts and the button appear.
        SingletonScript<Handler>.Instance.HandleDelay
        (
              _ =>
              {
                  GameObjectPool.Instance.FindComponent<UIWidget>("levelup_01_money01").enabled = true;
                  GameObjectPool.Instance.FindComponent<UIWidget>("levelup_01_txt03").enabled = true;
                  GameObjectPool.Instance.FindComponent<UIWidget>("levelup_01_txt102").enabled = true;
                  // The current and previous level-up entries are read when the timer fires, not
                  // when the dialog opened.
                  Levelup cur = ShooterData.Instance.GetLevelup();
                  Levelup last = ShooterData.Instance.GetLastLevelup();
                  // NGUI colour tags turn only the new value green: last.hp 100 and cur.hp 120
                  // give "HP: 100 -> [00ff00]120[-]", which shows 120 in green.
                  GameObjectPool.Instance.FindComponent<UILabel>("levelup_01_txt103").text = string.Format("HP: {0} -> [00ff00]{1}[-]", last.hp, cur.hp);
                  GameObjectPool.Instance.FindComponent<UILabel>("levelup_01_txt104").text = string.Format("Energy: {0} -> [00ff00]{1}[-]", last.energy, cur.energy);
                  GameObjectPool.Instance.FindComponent<UIWidget>("levelup_01_txt103").enabled = true;
                  GameObjectPool.Instance.FindComponent<UIWidget>("levelup_01_txt104").enabled = true;
                  GameObjectPool.Instance.FindComponent<UIWidget>("levelup_01_btn01").enabled = true;
                  GameObjectPool.Instance.FindComponent<UIWidget>("levelup_01_txt105").enabled = true;
              }, 1.7f
        );

        //播放升级音效
        SingletonScript<Handler>.Instance.HandleDelay
        (
            _ =>
            {
                //播放升级音效		    
                SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_levelup", false);
            }
        , 0.75f);

        // A second level-up sound plays at 1.5 s, between the first sound at 0.75 s and the stat
        // reveal at 1.7 s.
        SingletonScript<Handler>.Instance.HandleDelay
        (
            _ =>
            {
                //播放升级音效		    
                SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_levelup1", false);
            }
        , 1.5f);

        // At 1.7 s, when the money widget is enabled again, a halo particle plays on it.
        SingletonScript<Handler>.Instance.HandleDelay
            (
                  _ =>
                  {
                      SingletonScript<ShooterGameTricker>.Instance.timeScale = 1;
                      //播放特写
                      TaskManager.Instance.Submit(new UIParticleTask("levelup_01_money01", "UIHalo103Loader", 1f));
                  }, 1.7f
            );

        yield return null;
    }

    /// <summary>
    /// Hides the whole dialog when another state replaces it. The video icon is not shown again
    /// here.
    /// </summary>
    public override IEnumerator Usurped(AbsUIState state, params object[] messages)
    {
        GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(false);
        yield return null;
    }

    /// <summary>
    /// Hides the dialog and shows the video icon again that Usurp hid.
    /// </summary>
    public override IEnumerator Suppressed(AbsUIState state, params object[] messages)
    {
        GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(false);
        Adunion4Unity.Instance.ShowVideoIcon();
        yield return null;
    }



    public override string Key()
    {
        return "STATE_LEVELUP";
    }

    public override string GoName()
    {
        return "levelup_01panel";
    }

    /// <summary>
    /// Every read returns true, whatever was assigned. Assignments still reach the base property.
    /// </summary>
    public override bool IsAvailable
    {
        get
        {
            return true;
        }
        set
        {
            base.IsAvailable = value;
        }
    }
}
