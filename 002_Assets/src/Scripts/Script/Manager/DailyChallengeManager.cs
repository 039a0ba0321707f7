/*
 * Draws six daily challenges, one per group_id, once per day and stores the date and their ids in
 * PlayerPrefs. Later loads on the same day rebuild the list from the stored ids. The first
 * GetTodayChallenges call caches the list in todayChallenges. IsAvailable and AvailableCount then
 * reuse that cache to find challenges that are done but not yet rewarded.
 */
using System.Collections.Generic;
using Jalrinor.Excel;
using UnityEngine;
using Jalrinor.Achievements;
using Jalrinor.Cs;
using System.Linq;
using System;
using Jalrinor.Events;

public class DailyChallengeManager : Jalrinor.Cs.Singleton<DailyChallengeManager>
{
    public const string KEY_CHALLENGE_DATE = "KEY_CHALLENGE_DATE";
    public const string KEY_CHALLENGE_IDS = "KEY_CHALLENGE_IDS";
    public const int CHALLENGE_COUNT = 6;

    private List<DailyChallengeInfo> todayChallenges;

    public bool IsAvailable()
    {
        GetTodayChallenges();
        for(int i = 0; i < todayChallenges.Count; i++)
        {
            DailyChallengeInfo dc = todayChallenges[i];
            if (!dc.is_rewarded && dc.isDone)
            {
                return true;
            }
        }
        return false;
    }

    public int AvailableCount()
    {
        int count = 0;
        GetTodayChallenges();
        for (int i = 0; i < todayChallenges.Count; i++)
        {
            DailyChallengeInfo dc = todayChallenges[i];
            if (!dc.is_rewarded && dc.isDone)
            {
                count++;
            }
        }
        return count;
    }

    public List<DailyChallengeInfo> GetTodayChallenges()
    {
        if (todayChallenges == null)
        {
            DateTime today = AbsDailyBonusEvent.GetToday();
            // With no stored date it defaults to yesterday, so the first run draws a fresh set.
            DateTime lastChallengeDate = DateTime.Parse(PlayerPrefs.GetString(KEY_CHALLENGE_DATE, AbsDailyBonusEvent.GetYestoday().ToString()));
            // A gap of 0.99 days or more, or an empty id list, triggers a new draw.
            if ((today - lastChallengeDate).TotalDays >= 0.99f || string.IsNullOrEmpty(PlayerPrefs.GetString(KEY_CHALLENGE_IDS, string.Empty)))
            {
                PlayerPrefs.SetString(KEY_CHALLENGE_DATE, today.ToString());
                todayChallenges = RandomChallenges();
                SetChallenges(todayChallenges);
            }

            else {
                todayChallenges = GetChallenges();
            }
        }
        return todayChallenges;
    }

    public List<DailyChallengeInfo> GetChallenges()
    {
        List<DailyChallengeInfo> dc_infos = ShooterData.Instance.SelectAll<DailyChallengeInfo>();
        List<DailyChallengeInfo> challenges = new List<DailyChallengeInfo>();
        // Reads the comma-joined id string written by SetChallenges.
        string[] ids = PlayerPrefs.GetString(KEY_CHALLENGE_IDS).Split(',');
        for(int i = 0; i < ids.Length; i++)
        {
            // Indexing [0] requires every stored id to still exist in the table. The predicate
            // also calls Register on the matching row.
            challenges.Add(dc_infos.Where(info =>
            {
                if(ids[i] == info.id)
                {
                    info.Register();
                    return true;
                }
                return false;
            }).ToList()[0]);
        }
        return challenges;
    }

    public void SetChallenges(List<DailyChallengeInfo> challenges)
    {
        // Joins ids with commas, for example ids a, b and c give "a,b,c".
        string value = string.Empty;
        for (int i = 0; i < challenges.Count; i++)
        {
            if (i == 0)
            {
                value += challenges[i].id;
            }
            else
            {
                value = value + "," + challenges[i].id;
            }
        }
        PlayerPrefs.SetString(KEY_CHALLENGE_IDS, value);
    }

    public List<DailyChallengeInfo> RandomChallenges()
    {
        int count = 0;
        HashSet<int> groupIds = new HashSet<int>();
        List<DailyChallengeInfo> dc_infos = ShooterData.Instance.SelectAll<DailyChallengeInfo>();
        List<DailyChallengeInfo> challenges = new List<DailyChallengeInfo>();
        // Uses selection sampling: row i is taken with probability (still needed)/(rows left). For
        // example, needing 6 of 20 rows gives the first row 6/20 = 0.3. A row from an already-used
        // group is skipped, so passes repeat until six distinct groups are found. The table must
        // therefore hold at least six distinct group_ids.
        while (count < CHALLENGE_COUNT)
        {
            for (int i = 0; i < dc_infos.Count; i++)
            {
                float ran = UnityEngine.Random.value;
                if (ran < (CHALLENGE_COUNT - count) * 1.0f / (dc_infos.Count - i))
                {
                    DailyChallengeInfo info = dc_infos[i];
                    if (!groupIds.Contains(info.group_id))
                    {
                        groupIds.Add(info.group_id);
                        count++;
                        // Reset clears earlier progress before the row is registered for today.
                        info.Reset(); info.Register();
                        challenges.Add(info);
                    }

                }
            }
        }
        // Sorts by ascending group_id.
        Comparison<DailyChallengeInfo> comparison = (DailyChallengeInfo d1, DailyChallengeInfo d2) =>
        {
            return d1.group_id - d2.group_id;
        };
        challenges.Sort(comparison);
        return challenges;
    }
}
