/*
 * Result panels for a finished battle: each state's Usurp sets the win flag and calls Show, which
 * activates the pooled panel and replays its slide-in and fade. A mission win turns the round's
 * temporary cash and experience into real gains and records the finished tasks on the mission; it
 * also grants the cash and may switch to the level-up dialog. A loss counts a failure and discards
 * the gains. A PvP win shows the enemy's rewards and grants them in three fixed slots.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.UI;
using com.veltevia.gameserver.shooter;

/// <summary>
/// 战斗结果面板: 不能返回, 显示后立即可切换(升级对话框), 面板滑入.
/// </summary>
public abstract class AbsResultState : AbsShooterPanelCoroutineUIState
{
    public override void Reset(AbsUIState fromState, params object[] messages)
    {
    }

    public override AbsUIState LastState
    {
        get { return null; }
    }

    protected void Show()
    {
        GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
        this.IsAvailable = true;

        TweenAnchor tweenAnchor = GameObjectPool.Instance.FindComponent<TweenAnchor>(GoName());
        TweenAlpha tweenAlpha = GameObjectPool.Instance.FindComponent<TweenAlpha>(GoName());
        // Rewinding before enabling makes every showing play the slide and fade from their start,
        // not from where an earlier showing stopped.
        tweenAnchor.ResetToBeginning();
        tweenAnchor.enabled = true;
        tweenAlpha.ResetToBeginning();
        tweenAlpha.enabled = true;
    }

    /// <summary>
    /// 本局的现金与经验清零(已结算或作废).
    /// </summary>
    protected void ClearBattleGains()
    {
        GameContext.Instance.player_money_tmp = 0;
        GameContext.Instance.player_exp_tmp = 0;
    }
}

/// <summary>
/// 胜利: 发放本局现金(item01)与经验, 记下完成的任务星, 经验够时升级.
/// </summary>
public class WinState : AbsResultState
{
    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        GameContext context = GameContext.Instance;
        context.og_win = true;
        Show();

        MissionInfo missionInfo = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying").missionInfo;
        // Both values are truncated by the int cast: 37 temporary cash with a multiplier of 1.5
        // gives 55.5, which is shown and granted as 55.
        int cash = (int)(context.player_money_tmp * context.tmp_game_cash);
        int exp = (int)(context.player_exp_tmp * context.tmp_game_exp);
        // The products are taken before the clear, so the temporary totals are zero from here on
        // while the local cash and exp still hold this round's gains.
        ClearBattleGains();
        NGUIRes.SetText(GameObjectPool.Instance.FindComponent<UILabel>("win_01_cash"), "+" + cash);
        NGUIRes.SetText(GameObjectPool.Instance.FindComponent<UILabel>("win_01_exp"), "+" + exp);

        // The stars follow the mission's task count, but the three flag updates below read
        // finished[0] to finished[2], so the mission must have at least three tasks.
        bool[] finished = new bool[missionInfo.taskInfos.Count];
        for (int i = 0; i < finished.Length; i++)
        {
            finished[i] = missionInfo.taskInfos[i].IsFinished();
            NGUIRes.SetText(GameObjectPool.Instance.FindComponent<UILabel>("win_01_txt0" + (i + 1)), missionInfo.taskInfos[i].name);
            NGUIRes.SetIcon(GameObjectPool.Instance.FindComponent<UISprite>("win_01_star0" + (i + 1)), finished[i] ? "UI/All0.star_01" : "UI/All0.starframe_01", true);
        }
        // The OR keeps a task complete once any win has finished it; a later win that misses the
        // task leaves the flag set.
        missionInfo.isTask1Complete |= finished[0];
        missionInfo.isTask2Complete |= finished[1];
        missionInfo.isTask3Complete |= finished[2];
        ShooterData.Instance.Update(missionInfo);

        ShooterData.Instance.UpdateItemInfo("Mission", "item01", cash, true, true);
        Adunion4Unity.Instance.initBuckCount();
        Adunion4Unity.Instance.setMissionBuck("Mission", "item01", cash);
        Adunion4Unity.Instance.setWinState();
        Adunion4Unity.Instance.ShowVideoIcon();

        ShooterLevelUp levelUp = new ShooterLevelUp();
        // The level is computed from the stored experience plus this round's; context.player_exp
        // itself is not changed here. Only a strictly higher level than the current one opens
        // STATE_LEVELUP.
        levelUp.Exp = context.player_exp + exp;
        int level = levelUp.GetLevel(levelUp.Exp);
        if (level > context.player_level)
        {
            levelUp.Level = level;
            ChangeState("STATE_LEVELUP");
        }
        yield return null;
    }

    public override IEnumerator Usurped(AbsUIState state, params object[] messages)
    {
        // Dialog states, such as the level-up dialog, open over this panel, so the video icon
        // stays for them and is hidden for every other next state.
        if (!(state is AbsShooterDialogCoroutineUIState))
        {
            Adunion4Unity.Instance.HiddenVideoIcon();
        }
        return base.Usurped(state, messages);
    }

    public override string Key()
    {
        return "STATE_WIN";
    }

    public override string GoName()
    {
        return "win_01panel";
    }
}

/// <summary>
/// 失败: 本局所得作废, 记一次失败(下次准备界面据此给出失败引导).
/// </summary>
public class LoseState : AbsResultState
{
    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        GameContext.Instance.og_win = false;
        // The loss is counted, and the round's cash and experience are cleared without being
        // granted.
        GameContext.Instance.tmp_failed += 1;
        ClearBattleGains();
        Show();
        Adunion4Unity.Instance.setFailState();
        yield return null;
    }

    public override string Key()
    {
        return "STATE_LOSE";
    }

    public override string GoName()
    {
        return "lose_01panel";
    }
}

/// <summary>
/// PVP 胜利: 显示并发放对手的奖励(勋章, 积分与PVP道具由服务器结算).
/// </summary>
public class PvpWinState : AbsResultState
{
    public override IEnumerator Usurp(AbsUIState state, params object[] messages)
    {
        GameContext.Instance.og_win = true;
        Show();

        PlayingSceneParam pSceneParam = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
        NGUIRes.SetText(GameObjectPool.Instance.FindComponent<UILabel>("pvpwin_01_name"), pSceneParam.playerInfo.Name);
        NGUIRes.SetText(GameObjectPool.Instance.FindComponent<UILabel>("pvpwin_01_rank"), "You Win!");
        NGUIRes.SetIcon(GameObjectPool.Instance.FindComponent<UISprite>("pvpwin_01_icon"), ShooterData.GetMilitaryIcon(pSceneParam.playerInfo.Rank), true);

        ShooterResponse.Types.Rewards rewards = pSceneParam.enemyInfo.Rewards;
        // The loop always runs over three slots. A slot past the reward count, or one holding
        // medal, score or an item whose ID contains PVP, gets its icon and label disabled.
        // Example: for rewards medal, score and item02, slots 1 and 2 are hidden and slot 3 shows
        // item02 with its count.
        for (int i = 0; i < 3; i++)
        {
            ShooterResponse.Types.Reward reward = i < rewards.RewardCount ? rewards.GetReward(i) : null;
            bool shown = reward != null && !"medal".Equals(reward.ItemId) && !"score".Equals(reward.ItemId) && !reward.ItemId.Contains("PVP");
            UISprite icon = GameObjectPool.Instance.FindComponent<UISprite>("pvpwin_01_star0" + (i + 1));
            UILabel label = GameObjectPool.Instance.FindComponent<UILabel>("pvpwin_01_txt0" + (i + 1));
            icon.enabled = shown;
            label.enabled = shown;
            if (shown)
            {
                NGUIRes.SetIcon(icon, reward.ItemIcon, true);
                NGUIRes.SetText(label, reward.ItemCount.ToString());
                // Only the rewards that are shown are added to the local items here.
                ShooterData.Instance.UpdateItemInfo("Mission", reward.ItemId, reward.ItemCount, false, false);
            }
        }
        yield return null;
    }

    public override string Key()
    {
        return "STATE_PVP_WIN";
    }

    public override string GoName()
    {
        return "pvpwin_01panel";
    }
}
