/*
 * Runs a seven-day login reward cycle by comparing now with the saved last date. Exactly one whole
 * day later opens the day after the last rewarded one, wrapping to day 0 after the seventh; more
 * than one day clears the cycle and opens day 0; less than a day changes nothing. FromServer does
 * this against a server time in seconds and OnHappen against the device clock, and both post a
 * null DailyRewardInfo event afterwards. OnReward grants one day's reward and shows it in a
 * balloon.
 */
using System;
using Jalrinor.Achievements;
using Jalrinor.Cs;
using Jalrinor.Excel;
using UnityEngine;
using System.Collections.Generic;
using Jalrinor.Events;

public class ShooterDailyBonus : AbsDailyBonusEvent
{
    static ShooterDailyBonus sInstance;
    public static ShooterDailyBonus Instance
    {
        get
        {
            // First access builds the instance and loads the day states. It then calls
            // Platform.GetTime, except when every tutorial is done and tutorials_mission is unset.
            if (sInstance == null)
            {
                sInstance = new ShooterDailyBonus();
                sInstance.GetDailyStates(true);
                if (!Singleton<GameContext>.Instance.tutorials_all || (Singleton<GameContext>.Instance.tutorials_all && Singleton<GameContext>.Instance.tutorials_mission))
                {
                    Platform.GetTime();
                }
            }
            return sInstance;
        }
    }

    public bool FromServer(long seconds)
    {
        bool reset = false;
        // seconds counts from BgTimerItem.sFromTime. serverDate and yesterDate drop the time of
        // day, and since serverDate is what gets saved, later gaps are measured from that
        // midnight.
        DateTime serverNow = BgTimer.BgTimerItem.sFromTime.AddSeconds(seconds);
        DateTime yesterday = BgTimer.BgTimerItem.sFromTime.AddSeconds(seconds - 24 * 3600);
        DateTime serverDate = new DateTime(serverNow.Year, serverNow.Month, serverNow.Day);
        DateTime yesterDate = new DateTime(yesterday.Year, yesterday.Month, yesterday.Day);
        TimeSpan ts = serverNow - GetLastDateTime(yesterDate);
        // Gaps are counted in whole days, truncated. If the last date is midnight of day D, 15:00
        // on D+1 gives 1.6, read as 1, and advances the cycle; 01:00 on D+2 gives about 2.04, read
        // as 2, and restarts it.
        if ((int)ts.TotalDays == 1)
        {
            int index = GetLastRewardedDay() + 1;
            if (index >= GetDayCount())
            {
                ClearDailyStates();
                SetDailyState(0, DailyState.AVAILABLE);
            }
            else
            {
                // Index 6 is the seventh and last day, which sets the st_continuously_7 flag.
                if (index == GetDayCount() - 1)
                {
                    Singleton<GameContext>.Instance.st_continuously_7 = 1;
                }
                SetDailyState(index, DailyState.AVAILABLE);
            }
            reset = true;
            SetLastDateTime(serverDate);
        }
        else if ((int)ts.TotalDays > 1)
        {
            // A gap of seven days or more also sets st_notplay_7 before the cycle restarts.
            if ((int)ts.TotalDays >= 7)
            {
                Singleton<GameContext>.Instance.st_notplay_7 = 1;
            }
            ClearDailyStates();
            SetDailyState(0, DailyState.AVAILABLE);
            reset = true;
            SetLastDateTime(serverDate);
        }
        EventManager.Instance.Post<DailyRewardInfo>(null);
        return reset;
    }

    /// <summary>
    /// Follows the same rules as FromServer, but measures with DateTime.UtcNow and saves through
    /// the parameterless SetLastDateTime. It also resets ShooterVideoAds whenever the cycle moves.
    /// </summary>
    public override bool OnHappen(object value)
    {
        bool reset = false;
        TimeSpan ts = DateTime.UtcNow - GetLastDateTime();
        if ((int)ts.TotalDays == 1)
        {
            int index = GetLastRewardedDay() + 1;
            if (index >= GetDayCount())
            {
                ClearDailyStates();
                SetDailyState(0, DailyState.AVAILABLE);
                Singleton<ShooterVideoAds>.Instance.Reset();
            }
            else
            {
                if (index == GetDayCount() - 1)
                {
                    Singleton<GameContext>.Instance.st_continuously_7 = 1;
                }
                SetDailyState(index, DailyState.AVAILABLE);
                Singleton<ShooterVideoAds>.Instance.Reset();
            }
            reset = true;
            SetLastDateTime();
        }
        else if ((int)ts.TotalDays > 1)
        {
            if ((int)ts.TotalDays >= 7)
            {
                Singleton<GameContext>.Instance.st_notplay_7 = 1;
            }
            ClearDailyStates();
            SetDailyState(0, DailyState.AVAILABLE);
            Singleton<ShooterVideoAds>.Instance.Reset();
            reset = true;
            SetLastDateTime();
        }
        EventManager.Instance.Post<DailyRewardInfo>(null);
        return reset;
    }

    #region abstract
    public override int GetDayCount()
    {
        return 7;
    }
    #endregion

    public bool IsAvailable()
    {
        List<DailyState> dailyStates = GetDailyStates(false);
        for (int i = dailyStates.Count - 1; i >= 0; i--)
        {
            if (dailyStates[i] == DailyState.AVAILABLE)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the 1-based number of the latest open day, so an open index 2 returns 3. When no day
    /// is open it still returns 1.
    /// </summary>
    public int GetAvailableDay()
    {
        List<DailyState> dailyStates = GetDailyStates(false);
        for (int i = dailyStates.Count - 1; i >= 0; i--)
        {
            if (dailyStates[i] == DailyState.AVAILABLE)
            {
                return i + 1;
            }
        }
        return 1;
    }

    public int GetAvailableDayCount()
    {
        int count = 0;
        List<DailyState> dailyStates = GetDailyStates(false);
        for (int i = dailyStates.Count - 1; i >= 0; i--)
        {
            if (dailyStates[i] == DailyState.AVAILABLE)
            {
                count++;
            }
        }
        return count;
    }

    public override void SetDailyState(int dayIndex, DailyState state)
    {
        base.SetDailyState(dayIndex, state);
    }

    /// <summary>
    /// dayIndex indexes the DailyRewardInfo rows in SelectAll order. The last day (index 6) goes
    /// through ShooterData.Reward and shows the first granted item's icon and count; other days add
    /// reward_count of reward_id directly and show the row's own icon. The balloon is anchored to
    /// the go button of the DailyRewardAdapter found under "_UI".
    /// </summary>
    public override void OnReward(int dayIndex)
    {
        List<DailyRewardInfo> infos = ShooterData.Instance.SelectAll<DailyRewardInfo>();
        DailyRewardInfo info = infos[dayIndex];
        if (dayIndex == 6)
        {
            List<RewardInfo> ris = ShooterData.Instance.Reward(info.reward_id, 1, true);
            var itemInfo = ShooterData.Instance.GetItemInfo(ris[0].ItemInfo_ID);
            SingletonScript<UIBallon>.Instance.Show(GameObjectPool.Instance.FindComponent<DailyRewardAdapter>("_UI").btnGo.GetComponent<UIAnchor>(), itemInfo.icon, "x" + ris[0].rewardCount, new Vector2(0, 0.1f), new Vector2(0, 0), 3);
        }
        else
        {
            ShooterData.Instance.UpdateItemInfo("DailyReward", info.reward_id, info.reward_count);
            SingletonScript<UIBallon>.Instance.Show(GameObjectPool.Instance.FindComponent<DailyRewardAdapter>("_UI").btnGo.GetComponent<UIAnchor>(), info.icon, "x" + info.reward_count, new Vector2(0, 0.1f), new Vector2(0, 0), 3);
        }
        EventManager.Instance.Post(info);
    }
}
