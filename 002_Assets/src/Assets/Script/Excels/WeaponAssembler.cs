/*
 * Runs weapon part upgrades and timed weapon special sales, using shared BgTimer entries as the
 * record of pending work. An upgrade request computes the next level, charges the player's item
 * balance, then either applies the level at once or queues a WEAPON_UPDATE timer entry whose tag
 * encodes "id-part-level". When a queued entry fires, OnTimer decodes the tag, applies the level
 * and refreshes the weapon list UI; DeliveryNow lets the player pay to finish it early. Only one
 * upgrade is tracked at a time, through the `item` field. Special sales store the weapon id in a
 * WEAPON_SPECIAL+id timer entry that clears the sale flag when it fires.
 */
using Google.ProtocolBuffers.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor;
using Jalrinor.Cs;
using Jalrinor.Datas.Message;
using Jalrinor.Events;
using Jalrinor.Excel;
using Jalrinor.Shooter.Data;
using Jalrinor.Tasks;
using Jalrinor.Times;

public class WeaponAssembler : AbsBgTimerTask<WeaponAssembler>
{
    public const string WEAPON_UPDATE = "WEAPON_UPDATE";
    public const string WEAPON_SPECIAL = "WEAPON_SPECIAL";

    public const string PART_ATT = "PART_ATT";
    public const string PART_CRI = "PART_CRI";
    public const string PART_RLD = "PART_RLD";
    public const string PART_ACC = "PART_ACC";

    /// <summary>
    /// Pending upgrade entry, or null when no upgrade is waiting; IsUpdatable and both IsUpdating
    /// overloads read it.
    /// </summary>
    public BgTimer.BgTimerItem item;

    /// <summary>
    /// When true, a paid upgrade is applied at once and the timer is skipped; when false it waits
    /// in BgTimer for its upgrade time.
    /// </summary>
    private static bool delivery_immediately = true;

    public override void Awake()
    {
        base.Awake();

        // Every BgTimer entry that fires comes through OnTimer, so the handler must sort entries
        // by session.
        EventManager.Instance.Register<BgTimer.BgTimerItem>(OnTimer);
    }

    public override void Start()
    {
        base.Start();

        // Picks up any WEAPON_UPDATE entry BgTimer already holds, so a pending upgrade keeps
        // blocking new ones.
        item = SingletonScript<BgTimer>.Instance.GetItem(WEAPON_UPDATE);
    }

    private void OnTimer(BgTimer.BgTimerItem item)
    {
        // Contains is used instead of equality because sale sessions carry the weapon id after
        // WEAPON_SPECIAL.
        if (item.session.Contains(WEAPON_UPDATE))
        {
            this.DeliveryWeapon(item);
            // Clearing the field before the UI refresh lets IsUpdatable report true again.
            this.item = null;

            GameObjectPool.Instance.FindComponent<WeaponGoList>("_UI").UpdateInfo();
        }
        else if (item.session.Contains(WEAPON_SPECIAL))
        {
            this.RemoveSpecialSale(item);
        }
    }

    public bool IsUpdatable()
    {
        return item == null;
    }

    /// <summary>
    /// Tags start with the weapon id, so a prefix match ties the pending upgrade to this weapon.
    /// </summary>
    public bool IsUpdating(WeaponInfo weaponInfo)
    {
        return weaponInfo != null && item != null && !string.IsNullOrEmpty(item.tag) && item.tag.StartsWith(weaponInfo.ID);
    }

    public bool IsUpdating(string part)
    {
        return item != null && item.tag.Contains(part);
    }

    public void UpdateWeapon(WeaponInfo weaponInfo, string part)
    {
        // The next level is capped at the level list length: with five damage levels, dmgLevel 3
        // gives 4, and dmgLevel 5 stays at Min(5, 6) = 5. An unknown part leaves level at 0.
        int level = 0;
        switch (part)
        {
            case PART_ATT: level = Mathf.Min(weaponInfo.dmgList.Length, weaponInfo.dmgLevel + 1); break;
            case PART_CRI: level = Mathf.Min(weaponInfo.criList.Length, weaponInfo.criLevel + 1); break;
            case PART_RLD: level = Mathf.Min(weaponInfo.rldList.Length, weaponInfo.rldLevel + 1); break;
            case PART_ACC: level = Mathf.Min(weaponInfo.accList.Length, weaponInfo.accLevel + 1); break;
        }

        var seconds = weaponInfo.GetUpTime(level);
        this.UpdateWeapon(weaponInfo, part, level, seconds);
    }
    /// <summary>
    /// Same level rule as UpdateWeapon, but the charge comes from the option price getters in the
    /// four-argument overload.
    /// </summary>
    public void UpdateWeaponOption(WeaponInfo weaponInfo, string part)
    {
        int level = 0;
        switch (part)
        {
            case PART_ATT: level = Mathf.Min(weaponInfo.dmgList.Length, weaponInfo.dmgLevel + 1); break;
            case PART_CRI: level = Mathf.Min(weaponInfo.criList.Length, weaponInfo.criLevel + 1); break;
            case PART_RLD: level = Mathf.Min(weaponInfo.rldList.Length, weaponInfo.rldLevel + 1); break;
            case PART_ACC: level = Mathf.Min(weaponInfo.accList.Length, weaponInfo.accLevel + 1); break;
        }

        var seconds = weaponInfo.GetUpTime(level);
        this.UpdateWeaponOption(weaponInfo, part, level, seconds);
    }
    public void UpdateWeapon(WeaponInfo weaponInfo, string part, int level, int seconds)
    {
        Singleton<GameContext>.Instance.tmp_open_type = weaponInfo.ID;
        Singleton<GameContext>.Instance.tmp_buy_type = weaponInfo.ID;

        // Price and currency depend on the part. The currency's ItemInfo must hold at least that
        // many, or nothing changes.
        int price = weaponInfo.GetUpPrice(part);
        string price_type = weaponInfo.GetUpPriceType(part);

        var itemInfo = ShooterData.Instance.GetItemInfo(price_type);
        if (itemInfo != null && itemInfo.count >= price)
        {
            // The negative amount deducts the price before the upgrade is recorded.
            ShooterData.Instance.UpdateItemInfo("Upgrade", itemInfo, -price, true, true);

            item = new BgTimer.BgTimerItem();
            item.session = WEAPON_UPDATE;
            item.time = DateTime.UtcNow.AddSeconds(seconds);
            // Encodes the upgrade as "id-part-level", e.g. "W1-PART_ATT-3". DeliveryWeapon and
            // DeliveryNow split it on '-', so the id must not contain '-'.
            item.tag = weaponInfo.ID + "-" + part + "-" + level;
            item.isExtraUpdate = false;

            if (delivery_immediately)
            {
                this.DeliveryWeapon(item);
                this.item = null;

                Singleton<FlurryLogger>.Instance.Weapon_Upgrade(weaponInfo.ID, part, Singleton<GameContext>.Instance.st_mission_max, itemInfo.ID);
            }
            else
            {
                SingletonScript<BgTimer>.Instance.Add(item);
            }

            // Counted on both paths, immediate and queued, once payment succeeds.
            Singleton<GameContext>.Instance.st_weapon_upgrade += 1;
        }
        else
        {
            // The event may carry a null itemInfo when the currency is unknown.
            EventManager.Instance.Post(new ShooterData.ItemInfoEvent(itemInfo, ShooterData.ItemInfoEvent.Type.NotEnough));
        }
    }
    public void UpdateWeaponOption(WeaponInfo weaponInfo, string part, int level, int seconds)
    {
        // Mirrors UpdateWeapon step for step. Only the price lookup differs, and the entry still
        // uses the WEAPON_UPDATE session.
        Singleton<GameContext>.Instance.tmp_open_type = weaponInfo.ID;
        Singleton<GameContext>.Instance.tmp_buy_type = weaponInfo.ID;

        int price = weaponInfo.GetUpOptionPrice(part);
        string price_type = weaponInfo.GetUpOptionPriceType(part);

        var itemInfo = ShooterData.Instance.GetItemInfo(price_type);
        if (itemInfo != null && itemInfo.count >= price)
        {
            ShooterData.Instance.UpdateItemInfo("Upgrade", itemInfo, -price, true, true);

            item = new BgTimer.BgTimerItem();
            item.session = WEAPON_UPDATE;
            item.time = DateTime.UtcNow.AddSeconds(seconds);
            item.tag = weaponInfo.ID + "-" + part + "-" + level;
            item.isExtraUpdate = false;

            if (delivery_immediately)
            {
                this.DeliveryWeapon(item);
                this.item = null;

                Singleton<FlurryLogger>.Instance.Weapon_Upgrade(weaponInfo.ID, part, Singleton<GameContext>.Instance.st_mission_max, itemInfo.ID);
            }
            else
            {
                SingletonScript<BgTimer>.Instance.Add(item);
            }

            Singleton<GameContext>.Instance.st_weapon_upgrade += 1;
        }
        else
        {
            EventManager.Instance.Post(new ShooterData.ItemInfoEvent(itemInfo, ShooterData.ItemInfoEvent.Type.NotEnough));
        }
    }

    /// <summary>
    /// An empty or null tag is ignored. Otherwise the three tag fields become id, part and level.
    /// </summary>
    public void DeliveryWeapon(BgTimer.BgTimerItem item)
    {
        var tag = item.tag;
        if (!string.IsNullOrEmpty(tag))
        {
            var tagParts = tag.Split('-');
            DeliveryWeapon(tagParts[0], tagParts[1], int.Parse(tagParts[2]));
        }
    }

    /// <summary>
    /// Writes the level straight into the matching field. An unknown part changes nothing, but the
    /// effects and save below still run.
    /// </summary>
    public void DeliveryWeapon(string id, string part, int level)
    {
        var weaponInfo = ShooterData.Instance.GetWeaponInfo(id);

        switch (part)
        {
            case PART_ATT: weaponInfo.dmgLevel = level; break;
            case PART_CRI: weaponInfo.criLevel = level; break;
            case PART_RLD: weaponInfo.rldLevel = level; break;
            case PART_ACC: weaponInfo.accLevel = level; break;
        }


        // playerable fx ================================
        Singleton<TaskManager>.Instance.Submit(new UIParticleTask("weapon_render", "UIHalo101Loader", 1f));
        // Effect timing: first halo at once, level-up sound at 0.2 s, second halo at 0.4 s.
        SingletonScript<Handler>.Instance.HandleDelay((message) =>
        {
            SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_levelup", true);
        }, .2f);
        SingletonScript<Handler>.Instance.HandleDelay((message) =>
        {
            Singleton<TaskManager>.Instance.Submit(new UIParticleTask("weapon_render", "UIHalo103Loader", 1f));
        }, .4f);
        //===============================================

        SingletonScript<ThreadHandler>.Instance.Run(() =>
        {
            ShooterData.Instance.Update(weaponInfo);
            return 0;
        }, (_) =>
        {
            GameObjectPool.Instance.FindComponent<WeaponGoList>("_UI").UpdateInfo();
        });
    }

    /// <summary>
    /// Finishes the pending upgrade early for the quick price. The entry is re-read from BgTimer
    /// rather than taken from the field.
    /// </summary>
    public void DeliveryNow()
    {
        item = SingletonScript<BgTimer>.Instance.GetItem(WEAPON_UPDATE);
        if (item != null)
        {
            var tag = item.tag;
            if (!string.IsNullOrEmpty(tag))
            {
                var tagParts = tag.Split('-');
                var id = tagParts[0];
                var part = tagParts[1];
                var level = int.Parse(tagParts[2]);

                var weaponInfo = ShooterData.Instance.GetWeaponInfo(id);

                int price = weaponInfo.GetQuickPrice(part);
                string price_type = weaponInfo.GetQuickPriceType(part);

                var itemInfo = ShooterData.Instance.GetItemInfo(price_type);
                if (itemInfo != null && itemInfo.count >= price)
                {
                    ShooterData.Instance.UpdateItemInfo("Upgrade", itemInfo, -price, true, true);
                    DeliveryWeapon(item);
                    // Removing the entry keeps it from firing later through OnTimer and being
                    // applied again.
                    SingletonScript<BgTimer>.Instance.Remove(item);
                    this.item = null;

                    Singleton<GameContext>.Instance.st_quick_delivery += 1;
                }
                else
                {
                    // When unaffordable, `item` still holds the timer entry, so the upgrade stays
                    // pending.
                    EventManager.Instance.Post(new ShooterData.ItemInfoEvent(itemInfo, ShooterData.ItemInfoEvent.Type.NotEnough));
                }
            }
        }
    }

    /// <summary>
    /// Keeps one sale at a time: an existing sale's weapon loses its flag and its entry is removed
    /// before the new weapon is marked. Returns the 24-hour timer entry, or null for a null weapon.
    /// </summary>
    public BgTimer.BgTimerItem AddSpecialSale(WeaponInfo weaponInfo)
    {
        if (weaponInfo != null)
        {
            var timerItem = GetSpecialSale();
            if (timerItem != null)
            {
                var oldSaleWeapon = ShooterData.Instance.GetWeaponInfo(timerItem.tag);
                oldSaleWeapon.isSpecialSale = false;
                ShooterData.Instance.Update(oldSaleWeapon);

                RemoveSpecialSale(timerItem);
            }

            weaponInfo.isSpecialSale = true;
            weaponInfo.isSpecialSaled = true;
            // A sale weapon also gets limit_level reset to 0 and limit_unlocked set.
            weaponInfo.limit_level = 0;
            weaponInfo.limit_unlocked = true;

            ShooterData.Instance.Update(weaponInfo);

            // An existing entry for this weapon's session is reused rather than duplicated, and
            // its expiry restarts at 24 hours from now.
            var item = SingletonScript<BgTimer>.Instance.GetItem(WEAPON_SPECIAL + weaponInfo.ID);
            if (item == null)
            {
                item = new BgTimer.BgTimerItem();
            }
            item.session = WEAPON_SPECIAL + weaponInfo.ID;
            item.time = DateTime.UtcNow.AddHours(24);
            item.tag = weaponInfo.ID;
            item.isExtraUpdate = false;

            SingletonScript<BgTimer>.Instance.Add(item);

            return item;
        }

        return null;
    }

    /// <summary>
    /// Scans in list order and returns the first entry whose session contains WEAPON_SPECIAL, or
    /// null when there is none.
    /// </summary>
    public BgTimer.BgTimerItem GetSpecialSale()
    {
        for (int i = 0; i < SingletonScript<BgTimer>.Instance.bgTimerItems.Count; i++)
        {
            var item = SingletonScript<BgTimer>.Instance.bgTimerItems[i];

            if (item.session.Contains(WEAPON_SPECIAL))
            {
                return item;
            }
        }

        return null;
    }

    public void RemoveSpecialSale(BgTimer.BgTimerItem item)
    {
        // A sale entry's tag is the weapon id, set in AddSpecialSale.
        var weaponInfo = ShooterData.Instance.GetWeaponInfo(item.tag);
        weaponInfo.isSpecialSale = false;
        ShooterData.Instance.Update(weaponInfo);

        SingletonScript<BgTimer>.Instance.Remove(item);
    }
}
