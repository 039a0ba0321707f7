/*
 * Exercises the shooter's data layer against a regenerated store: buying items, spending and
 * regaining energy on a background timer, daily challenges, weighted lottery rewards and key-value
 * saves. The constructor resets the daily challenge singleton, prepares the game context,
 * regenerates the data and then registers a handler that collects every posted item-info event
 * into events. Restart regenerates and re-prepares the same ShooterData instance, so assertions
 * made after it show which values outlive a regeneration. Expected counts are written as starting
 * values adjusted by the prices and rewards each test triggers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Jalrinor.Cs;
using Jalrinor.Events;
using Jalrinor.Excel;
using UnityEngine;
using Xunit;

public class DataTests : Scene
{
    readonly ShooterData data = ShooterData.Instance;
    /// <summary>
    /// Filled by the handler registered at the end of the constructor, so it only holds events
    /// posted by the test itself.
    /// </summary>
    readonly List<ShooterData.ItemInfoEvent> events = new List<ShooterData.ItemInfoEvent>();

    public DataTests()
    {
        Fresh(typeof(Singleton<DailyChallengeManager>));
        GameContext.Instance.Prepare();
        Restart();
        // Registered after Restart, so events posted while the data is generated and prepared are
        // not collected; the NotEnough test expects exactly one event.
        EventManager.Instance.Register<ShooterData.ItemInfoEvent>(events.Add);
    }

    void Restart()
    {
        // Regenerates into the existing instance rather than a new one, so the data field stays
        // valid; Prepare runs again after each regeneration.
        ShooterData.WorkaroundNewGenerator().Generate(data, null);
        data.Prepare();
    }

    /// <summary>
    /// Reads an item's current count by id; every count assertion goes through it.
    /// </summary>
    int Count(string id) { return data.GetItemInfo(id).count; }

    [Fact]
    public void BuyingSpendsThePriceAndBothCountsSurviveARestart()
    {
        ItemInfo bought = null;
        data.BuyItemInfo(data.GetItemInfo("SkillInfo_01"), 2, info => bought = info);
        Restart();
        Assert.Equal("SkillInfo_01", bought.ID);
        // Two units at 300 each: item02 goes from 3000 to 3000 − 600 = 2400 and SkillInfo_01 from
        // 3 to 5, both read after a Restart.
        Assert.Equal(3000 - 2 * 300, Count("item02"));
        Assert.Equal(3 + 2, Count("SkillInfo_01"));
        WeaponInfo weapon = data.GetWeaponInfo("WeaponInfo_01");
        // An empty array is the edge case here: after Update and a Restart the weapon must still
        // have no extra damage entries.
        weapon.dmgExtraList = new float[0];
        data.Update(weapon);
        Restart();
        Assert.Empty(data.GetWeaponInfo("WeaponInfo_01").dmgExtraList);
    }

    [Fact]
    public void BuyingWithoutEnoughChangesNothingAndPostsNotEnough()
    {
        bool ok = false;
        // WeaponInfo_04 is priced in item01 and the 50 held is too little, so the callback must
        // not run and nothing may change.
        data.BuyItemInfo("WeaponInfo_04", 1, info => ok = true);
        Assert.False(ok);
        Assert.Equal(50, Count("item01"));
        Assert.False(data.GetWeaponInfo("WeaponInfo_04").isOwned);
        // Single also asserts that exactly one event was posted.
        Assert.Equal(ShooterData.ItemInfoEvent.Type.NotEnough, events.Single().type);
        Assert.Equal("item01", events.Single().itemInfo.price);
    }

    [Fact]
    public void EnergyIsSpentRegainedOnePerPeriodUpToTheCapAndRefilled()
    {
        EnergyManager energy = SingletonScript<EnergyManager>.Instance;
        Frames(1);
        // Energy starts at 30: spending 3 succeeds, spending 40 more than remains is refused.
        Assert.True(energy.CostEnergy(3));
        Assert.False(energy.CostEnergy(40));
        // The timer's object is destroyed before the energy timer is looked up again through
        // BgTimer.Instance.
        UnityEngine.Object.DestroyImmediate(BgTimer.Instance.gameObject);
        BgTimer.BgTimerItem timer = BgTimer.Instance.GetItem(EnergyManager.ENERGY);
        // Spending started a regain timer due about ten minutes from now.
        Assert.InRange((timer.time - DateTime.UtcNow).TotalMinutes, 9.9, 10);
        timer.time = DateTime.UtcNow.AddMinutes(-1);
        Frames(1);
        // Moving the due time one minute into the past regains one period: 27 + 1 = 28.
        Assert.Equal(28, Count("item03"));
        BgTimer.Instance.GetItem(EnergyManager.ENERGY).time = DateTime.UtcNow.AddMinutes(-15);
        Frames(1);
        // Fifteen minutes overdue makes up the remaining 2, stops at the cap of 30 and removes the
        // timer.
        Assert.Equal(30, Count("item03"));
        Assert.Null(BgTimer.Instance.GetItem(EnergyManager.ENERGY));
        energy.CostEnergy(3);
        BgTimer.Instance.GetItem(EnergyManager.ENERGY).time = DateTime.UtcNow.AddMinutes(-45);
        Frames(1);
        // After spending 3 more, 45 minutes overdue would cover more than three periods, yet the
        // count still stops at 30.
        Assert.Equal(30, Count("item03"));
        energy.CostEnergy(20);
        // FillEnergy restores the cap at once and also clears the pending timer.
        energy.FillEnergy();
        Assert.Equal(30, Count("item03"));
        Assert.Null(BgTimer.Instance.GetItem(EnergyManager.ENERGY));
    }

    [Fact]
    public void SixChallengesFromDistinctGroupsProgressAndRewardOnce()
    {
        DailyChallengeManager manager = Singleton<DailyChallengeManager>.Instance;
        List<DailyChallengeInfo> today = manager.GetTodayChallenges();
        // The six challenges of the day each come from a different group.
        Assert.Equal(6, today.Select(c => c.group_id).Distinct().Count());
        DailyChallengeInfo challenge = today[0];
        int before = Count(challenge.reward_id);
        // Raises the challenge's key to one short of its target; with a target of 5, k + 4, so no
        // challenge is available yet.
        GameContext.Instance.SetKv(challenge.key, (int k) => k + challenge.count - 1);
        Assert.Equal(0, manager.AvailableCount());
        GameContext.Instance.SetKv(challenge.key, (int k) => k + 1);
        Assert.Equal(1, manager.AvailableCount());
        // Rewarded twice so the assertions show the second call grants nothing.
        challenge.Reward();
        challenge.Reward();
        Assert.Equal(before + challenge.reward_count, Count(challenge.reward_id));
        Assert.Equal(0, manager.AvailableCount());
        Restart();
        // The rewarded flag is read back after a Restart.
        Assert.True(data.GetDataItem<DailyChallengeInfo>(challenge.id).is_rewarded);
    }

    [Fact]
    public void LotteryGrantsOneOfItsItemsDrawnByWeight()
    {
        List<RewardInfo> table = data.GetRewardInfos("RewardKey_04");
        Dictionary<string, int> counts = data.SelectAll<ItemInfo>().ToDictionary(i => i.ID, i => i.count);
        // One draw with true applies the reward; the 400 draws below pass false and are only
        // tallied.
        RewardInfo won = data.Reward("RewardKey_04", 1, true).Single();
        RewardInfo row = table.Single(r => r.ItemInfo_ID == won.ItemInfo_ID);
        // The amount won lies within the min and max of its table row.
        Assert.InRange(won.rewardCount, row.min, row.max);
        // Only the won item's count may differ from the snapshot taken before the draw.
        Assert.Equal(new[] { won.ItemInfo_ID }, data.SelectAll<ItemInfo>().Where(i => i.count != counts[i.ID]).Select(i => i.ID));
        Assert.Equal(counts[won.ItemInfo_ID] + won.rewardCount, Count(won.ItemInfo_ID));
        var drawn = Enumerable.Range(0, 400).Select(_ => data.Reward("RewardKey_04", 1, false)[0].ItemInfo_ID).ToList();
        // A statistical check: over 400 draws the most frequent item must be the row with the
        // highest weight.
        Assert.Equal(table.OrderByDescending(r => r.weight).First().ItemInfo_ID, drawn.GroupBy(id => id).OrderByDescending(g => g.Count()).First().Key);
    }

    [Fact]
    public void SaveSurvivesARestartAndListenersSeeOldAndNewValues()
    {
        var seen = new List<string>();
        // Records each change as key:old->new, so one entry per real change is expected.
        GameContext.Instance.RegisterKvListener<bool>("setting_music", (key, oldValue, newValue, msgs) => seen.Add(key + ":" + oldValue + "->" + newValue));
        GameContext.Instance.setting_music = false;
        GameContext.Instance.player_weapon1 = "WeaponInfo_03";
        GameContext.Instance.og_head_shot = 4;
        // A separately prepared GameContext reads the saved values back; og_head_shot comes back
        // as 0 though 4 was set.
        GameContext restarted = new GameContext();
        restarted.Prepare();
        Assert.Equal(new[] { "setting_music:True->False" }, seen);
        Assert.False(restarted.setting_music);
        Assert.Equal("WeaponInfo_03", restarted.player_weapon1);
        Assert.Equal(0, restarted.og_head_shot);
        // OgReset zeroes og_head_shot while setting_sound stays true.
        GameContext.Instance.OgReset();
        Assert.Equal(0, GameContext.Instance.og_head_shot);
        Assert.True(GameContext.Instance.setting_sound);
    }
}
