/*
 * Keeps an energy item refilling on a ten-minute background timer. CostEnergy spends energy,
 * writes the limit and count to prefs, and starts the timer if none is pending. OnEnergyTime,
 * registered in Start for BgTimer items, credits the ticks that have passed and then either
 * reschedules the timer or drops it. FillEnergy tops up at once and removes the timer, and the
 * ENERGY session string ties all three to the same timer entry.
 */
using System;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Events;

/// <summary>
/// 精力管理
/// </summary>
public class EnergyManager : SingletonScript<EnergyManager>
{
    public const string ENERGY = "ENERGY";
    public const string ENERGY_MAX = "ENERGY_MAX";
    public const string ENERGY_CURRENT = "ENERGY_CURRENT";

    public void Start()
    {
        EventManager.Instance.Register<BgTimer.BgTimerItem>(OnEnergyTime);
        Platform.ClearNotification();
    }

    /// <summary>
    /// Returns false with no changes when the stock is short. A zero or negative count passes the
    /// stock check and returns true with nothing changed. The timer is created only when none
    /// exists, so spending again keeps the pending due time.
    /// </summary>
    public bool CostEnergy(int count)
    {
        ItemInfo itemInfo = ShooterData.Instance.GetEnergyInfo();
        if (itemInfo.count >= count)
        {
            if(count <= 0) { return true; }
            ShooterData.Instance.UpdateItemInfo("Use", itemInfo, -count, true, false);
            BgTimer.BgTimerItem item = BgTimer.Instance.GetItem(ENERGY);
            Singleton<GameContext>.Instance.SetKvPref<int>(ENERGY_MAX, itemInfo.count_limit);
            Singleton<GameContext>.Instance.SetKvPref<int>(ENERGY_CURRENT, itemInfo.count);
            if (item == null)
            {
                NewEnergyTime();
            }
            return true;
        }
        return false;
    }

    public void FillEnergy()
    {
        ItemInfo itemInfo = ShooterData.Instance.GetEnergyInfo();
        if (itemInfo != null)
        {
            itemInfo.count = itemInfo.count_limit;
            ShooterData.Instance.Update(itemInfo);
            EventManager.Instance.Post(itemInfo);
            BgTimer.Instance.Remove(ENERGY);
        }
    }

    void OnEnergyTime(BgTimer.BgTimerItem bgTimerItem)
    {
        if (ENERGY.Equals(bgTimerItem.session))
        {
            TimeSpan ts = DateTime.UtcNow - bgTimerItem.time;
            // item.time is the due time, so ts is how late the tick fired. Firing 25 minutes late
            // gives 2.5, truncated to 2, plus 1 for 3 units; firing early gives 0 or less, which
            // Max raises to 1.
            int count = (int)(ts.TotalMinutes / 10) + 1;
            count = Mathf.Max(1, count);
            ItemInfo itemInfo = ShooterData.Instance.GetEnergyInfo();
            // If the count is still below the cap after crediting, add the units and schedule the
            // next tick. If it is already above the cap, drop the timer and leave the count alone.
            // Otherwise, including exactly at the cap, fill to the limit and drop the timer.
            if (itemInfo.count + count < itemInfo.count_limit)
            {
                ShooterData.Instance.UpdateItemInfo("Inner", itemInfo, count);
                NewEnergyTime();
            }
            else if (itemInfo.count > itemInfo.count_limit)
            {
                BgTimer.Instance.Remove(bgTimerItem);
            }
            else
            {
                ShooterData.Instance.UpdateItemInfo("Inner", itemInfo, itemInfo.count_limit - itemInfo.count);
                BgTimer.Instance.Remove(bgTimerItem);
            }
            Platform.ClearNotification();
        }
    }

    void NewEnergyTime()
    {
        BgTimer.BgTimerItem bgTimerItem = new BgTimer.BgTimerItem();
        bgTimerItem.session = ENERGY;
        bgTimerItem.time = DateTime.UtcNow.AddMinutes(10);
        BgTimer.Instance.Add(bgTimerItem);
    }
}
