/*
 * Row types for data tables read and written through ShooterData, where Column marks primary keys.
 * RewardInfo is copied with MemberwiseClone. DailyChallengeInfo tracks its own progress: Register
 * subscribes it to its int key, and each increase adds to progress until count is reached, with
 * every change saved and a completion posted as an event. Reward grants reward_id once, and Reset
 * clears the row.
 */
using System;
using Jalrinor.Cs;
using Jalrinor.Datas.Sqlites.Orm.Attributes;
using Jalrinor.Events;

namespace Jalrinor.Excel
{
    /// <summary>
    /// 道具: 货币, 精力, 武器, 技能, 碎片, 礼包; price是支付所用道具的ID.
    /// </summary>
    [Serializable]
    public class ItemInfo
    {
        [Column(IsPrimaryKey = true)]
        public string ID;
        public string name;
        public string icon;
        public int count;
        public int count_limit;
        public string price;
        public int price_count;
        public string tips;
    }

    /// <summary>
    /// 随机奖励表的一行, 同一reward_key的各行一起抽取.
    /// </summary>
    [Serializable]
    public class RewardInfo
    {
        public string reward_key;
        public string ItemInfo_ID;
        public string name;
        public int min;
        public int max;
        public int weight;
        public int sample;
        /// <summary>
        /// NonSerialized keeps rewardCount out of serialized copies of the row.
        /// </summary>
        [NonSerialized]
        public int rewardCount;

        public RewardInfo Clone()
        {
            // A shallow copy is enough because every field is a string or an int, so changing the
            // copy leaves the source row alone.
            return (RewardInfo)MemberwiseClone();
        }
    }

    [Serializable]
    public class SkillInfo
    {
        [Column(IsPrimaryKey = true)]
        public string ID;
        public string name;
        public string tag;
        public string icon;
        public float num;
        public float cold;
    }

    [Serializable]
    public class Levelup
    {
        public string type;
        public int count;
        public int hp;
        public int energy;
        public int exp;
    }

    [Serializable]
    public class Golds
    {
        public string icon;
        public int count;
        public float price_dollars;
    }

    [Serializable]
    public class Bucks
    {
        public string icon;
        public int count;
        public float price_dollars;
    }

    /// <summary>
    /// 成就: 存档中统计键值key(st_*)要达到的数量count.
    /// </summary>
    [Serializable]
    public class AchievementInfo
    {
        public string title;
        public string key;
        public int count;
    }

    [Serializable]
    public class DailyRewardInfo
    {
        public string name;
        public string icon;
        public string icon2;
        public string reward_id;
        public int reward_count;
    }

    /// <summary>
    /// 每日挑战: 键值key累计增加count即完成, 领取reward_id x reward_count.
    /// </summary>
    [Serializable]
    public class DailyChallengeInfo
    {
        [Column(IsPrimaryKey = true)]
        public string id;
        public int group_id;
        public string name;
        public string description;
        public string key;
        public int count;
        public int progress;
        public string reward_id;
        public int reward_count;
        public bool isDone;
        public bool is_rewarded;

        public float GetProgress()
        {
            // Capped at 1 once progress passes count; for example, 3 of 4 gives 0.75.
            return Math.Min(1f, (float)progress / count);
        }

        public string GetProgressStr()
        {
            // Both the progress and the cap come from this row, so progress 7 with count 5 shows
            // 5/5.
            return Math.Min(progress, count) + "/" + count;
        }

        public void Register()
        {
            // Removing the listener first keeps repeated Register calls from attaching OnKv twice,
            // which would count each increase twice.
            Singleton<GameContext>.Instance.UnregisterKvListener<int>(key, OnKv);
            Singleton<GameContext>.Instance.RegisterKvListener<int>(key, OnKv);
        }

        public void Reset()
        {
            progress = 0;
            isDone = false;
            is_rewarded = false;
            ShooterData.Instance.Update(this);
        }

        public void Reward()
        {
            // The guard makes the reward one-time: a call before completion or a second call does
            // nothing.
            if (isDone && !is_rewarded)
            {
                is_rewarded = true;
                ShooterData.Instance.Update(this);
                ShooterData.Instance.UpdateItemInfo("DailyChallenge", reward_id, reward_count);
                EventManager.Instance.Post(this);
            }
        }

        private void OnKv(string k, int oldValue, int newValue, object[] messages)
        {
            // Only increases count, and only before completion, so a drop such as 5 to 0 is
            // ignored. For example, count 10 with progress 8, and the value going 3 to 6, adds 3
            // to reach 11 and completes the challenge.
            if (!isDone && newValue > oldValue)
            {
                progress += newValue - oldValue;
                isDone = progress >= count;
                ShooterData.Instance.Update(this);
                if (isDone)
                {
                    // The event is posted once, on the change that completes the challenge,
                    // because the isDone check ignores later changes.
                    EventManager.Instance.Post(this);
                }
            }
        }
    }
}
