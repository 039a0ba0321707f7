/*
 * Keeps one state per bonus day in PlayerPrefs as comma-separated integers, with a UTC date stored
 * as ticks, both under keys built from the concrete class name. Subclasses supply the day count,
 * the date check in OnHappen and the reward itself. The list is loaded once and re-read only on
 * request, and each state change saves the whole list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Jalrinor.Achievements
{
    /// <summary>
    /// 连续登录奖励: 每天一个状态, 与最后一次登录的日期一起保存在PlayerPrefs; 重新载入时检查日期(OnHappen).
    /// </summary>
    public abstract class AbsDailyBonusEvent
    {
        /// <summary>
        /// They are saved as their integer values: AVAILABLE 0, UPCOMING 1, COMPLETE 2.
        /// </summary>
        public enum DailyState { AVAILABLE, UPCOMING, COMPLETE }

        private List<DailyState> dailyStates;

        /// <summary>
        /// Uses UTC midnight, so a new day starts at the same instant in every time zone.
        /// </summary>
        public static DateTime GetToday()
        {
            return DateTime.UtcNow.Date;
        }

        public static DateTime GetYestoday()
        {
            return GetToday().AddDays(-1);
        }

        public abstract int GetDayCount();

        public abstract bool OnHappen(object value);

        public abstract void OnReward(int dayIndex);

        public List<DailyState> GetDailyStates(bool reload)
        {
            if (reload || dailyStates == null)
            {
                dailyStates = new List<DailyState>();
                // An empty or short save, or a raised day count, fills the missing days with
                // UPCOMING; extra saved days are dropped, and a non-number makes int.Parse throw.
                string[] saved = PlayerPrefs.GetString(Key("STATES")).Split(',');
                for (int i = 0; i < GetDayCount(); i++)
                {
                    dailyStates.Add(i < saved.Length && saved[i].Length > 0 ? (DailyState)int.Parse(saved[i]) : DailyState.UPCOMING);
                }
                if (reload)
                {
                    // OnHappen runs after the list is assigned, so any SetDailyState it calls
                    // works on the freshly loaded list.
                    OnHappen(null);
                }
            }
            return dailyStates;
        }

        public DailyState GetDailyState(int dayIndex)
        {
            return GetDailyStates(false)[dayIndex];
        }

        public virtual void SetDailyState(int dayIndex, DailyState state)
        {
            GetDailyStates(false)[dayIndex] = state;
            // For example, the list COMPLETE, COMPLETE, AVAILABLE is saved as "2,2,0".
            PlayerPrefs.SetString(Key("STATES"), string.Join(",", dailyStates.ConvertAll(s => ((int)s).ToString()).ToArray()));
        }

        public void ClearDailyStates()
        {
            for (int i = 0; i < GetDayCount(); i++)
            {
                SetDailyState(i, DailyState.UPCOMING);
            }
        }

        /// <summary>
        /// 最后领取的一天(从0起), 没有为-1.
        /// </summary>
        public int GetLastRewardedDay()
        {
            // For COMPLETE, COMPLETE, AVAILABLE this returns 1, whatever the state of the earlier
            // days.
            return GetDailyStates(false).LastIndexOf(DailyState.COMPLETE);
        }

        public DateTime GetLastDateTime()
        {
            return GetLastDateTime(GetYestoday());
        }

        public DateTime GetLastDateTime(DateTime defaultDateTime)
        {
            string saved = PlayerPrefs.GetString(Key("DATE"));
            // Ticks are read back as a UTC time; without a saved date, the caller's default is
            // returned.
            return saved.Length > 0 ? new DateTime(long.Parse(saved), DateTimeKind.Utc) : defaultDateTime;
        }

        public void SetLastDateTime()
        {
            SetLastDateTime(GetToday());
        }

        public void SetLastDateTime(DateTime dateTime)
        {
            PlayerPrefs.SetString(Key("DATE"), dateTime.Ticks.ToString());
        }

        /// <summary>
        /// 领取可领的一天: 标记完成并发放(OnReward).
        /// </summary>
        public void Reward(int dayIndex)
        {
            if (GetDailyState(dayIndex) == DailyState.AVAILABLE)
            {
                // COMPLETE is saved before OnReward runs, so a second Reward for the same day does
                // nothing.
                SetDailyState(dayIndex, DailyState.COMPLETE);
                OnReward(dayIndex);
            }
        }

        private string Key(string name)
        {
            return GetType().Name + "_" + name;
        }
    }
}
