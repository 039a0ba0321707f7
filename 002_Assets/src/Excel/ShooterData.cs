/*
 * Holds every game table in memory, keyed by row class, and writes single-row changes straight
 * back to the SQLite file. Generator.Generate fills the cache: it opens the database, runs the
 * embedded shooter.sql script when the DbInfo table is missing, then loads each table's rows into
 * tables and its column names into columns. Prepare only has an effect after that, since it links
 * loaded rows to each other. Lookups filter the cached lists. Update and the buy and reward paths
 * built on UpdateItemInfo save each change at once and post events through EventManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Mono.Data.Sqlite;
using Jalrinor.Cs;
using Jalrinor.Datas.Sqlites.YxSqlite;
using Jalrinor.Events;
using Jalrinor.Excel;

/// <summary>
/// 游戏数据: Jalrinor.Excel的各表, 首次运行由shooter.sql建库(Application.persistentDataPath下), 修改写回库中.
/// </summary>
public class ShooterData : Singleton<ShooterData>
{
    public const string DB_NAME = "shooter.db";

    public static bool sPrepared;

    /// <summary>
    /// SelectAll casts each value to List&lt;T&gt;, so the loader must store exactly that list type
    /// for the row class.
    /// </summary>
    private readonly Dictionary<Type, IList> tables = new Dictionary<Type, IList>();
    /// <summary>
    /// Column names read with each table; Update passes them back so a row is written with the same
    /// columns it was read with.
    /// </summary>
    private readonly Dictionary<Type, string[]> columns = new Dictionary<Type, string[]>();

    /// <summary>
    /// Posted through EventManager; Pay posts a NotEnough one carrying a fresh ItemInfo whose ID is
    /// the wanted item and whose price is the currency that ran short.
    /// </summary>
    public class ItemInfoEvent
    {
        public enum Type { Click, NotEnough }

        public Type type;
        public ItemInfo itemInfo;

        public ItemInfoEvent(ItemInfo itemInfo, Type type)
        {
            this.itemInfo = itemInfo;
            this.type = type;
        }
    }

    /// <summary>
    /// 从数据库读入全部表, 库不存在时先执行shooter.sql.
    /// </summary>
    public class Generator
    {
        /// <summary>
        /// Locks on data, the same object Update locks on, so no row is written while the tables
        /// are being rebuilt.
        /// </summary>
        public void Generate(ShooterData data, object param)
        {
            lock (data)
            {
                using (SqliteConnection connection = YxSqliteHelper.Open(DB_NAME))
                {
                    List<string> names = YxSqliteHelper.Tables(connection);
                    // A database without a DbInfo table counts as new: the embedded script creates
                    // and fills it, and the table list is read again so the new tables get loaded.
                    if (!names.Contains(typeof(DbInfo).Name))
                    {
                        using (StreamReader reader = new StreamReader(typeof(ShooterData).Assembly.GetManifestResourceStream("shooter.sql")))
                        {
                            YxSqliteHelper.Execute(connection, reader.ReadToEnd());
                        }
                        names = YxSqliteHelper.Tables(connection);
                    }
                    // Clearing first makes a second Generate a full reload; columns is overwritten
                    // entry by entry instead.
                    data.tables.Clear();
                    foreach (string name in names)
                    {
                        // Each table name must match a class of the same name in the Excel
                        // namespace of DbInfo's assembly, e.g. table WeaponInfo loads as
                        // WeaponInfo rows.
                        Type type = typeof(DbInfo).Assembly.GetType("Jalrinor.Excel." + name);
                        string[] cols;
                        data.tables[type] = YxSqliteHelper.Select(connection, type, out cols);
                        data.columns[type] = cols;
                    }
                }
            }
            Dev.Log.D("[ShooterData] " + data.tables.Count + " tables generated on worker thread " + System.Threading.Thread.CurrentThread.ManagedThreadId);
        }
    }

    /// <summary>
    /// Generator holds no state, so each returned instance is independent.
    /// </summary>
    public static Generator WorkaroundNewGenerator()
    {
        return new Generator();
    }

    /// <summary>
    /// 关联各表: 关卡的任务, 敌人的角色.
    /// </summary>
    public void Prepare()
    {
        // Builds each mission's task data once here; GetMissionTaskInfos also calls Init later if
        // taskInfos is still null.
        foreach (MissionInfo missionInfo in SelectAll<MissionInfo>())
        {
            missionInfo.Init();
        }
        foreach (AIInfo aiInfo in SelectAll<AIInfo>())
        {
            // Resolves character_id into its CharacterInfo row; an ID with no row leaves the
            // default value that Find returns.
            aiInfo.characterInfo = GetDataItem<CharacterInfo>(aiInfo.character_id);
        }
        Dev.Log.D("[ShooterData] prepared on the main thread");
    }

    public static string GetMilitaryIcon(long rank)
    {
        // Smaller ranks map to higher suffixes: rank 7 gives 6, rank 75 gives 4, and rank 2000 or
        // any rank of zero or less gives 1.
        int level = rank <= 0 ? 1 : rank <= 10 ? 6 : rank <= 50 ? 5 : rank <= 100 ? 4 : rank <= 500 ? 3 : rank <= 1000 ? 2 : 1;
        return "UI/All0.lvstyle_0" + level;
    }

    /// <summary>
    /// 图标在文字中的表情符号(图集中的精灵名).
    /// </summary>
    public string GetEmotionStr(string icon)
    {
        // Keeps the text after the last dot and wraps it in braces, e.g. "UI/All0.star_01" gives
        // "{star_01}"; with no dot LastIndexOf is -1 and the whole string is kept.
        return "{" + icon.Substring(icon.LastIndexOf('.') + 1) + "}";
    }

    #region rows
    public List<T> SelectAll<T>()
    {
        IList rows;
        // Returns the cached list itself, so a caller that adds or removes rows changes the shared
        // table; a type that was never loaded gets a new empty list.
        return tables.TryGetValue(typeof(T), out rows) ? (List<T>)rows : new List<T>();
    }

    public T GetDataItem<T>(string id)
    {
        // The primary-key field is found by reflection and compared through string Equals, so only
        // a string key with the same value matches; a null id matches nothing, and each lookup
        // scans the whole table.
        FieldInfo key = YxSqliteHelper.GetKey(typeof(T));
        return SelectAll<T>().Find(row => id != null && id.Equals(key.GetValue(row)));
    }

    public void Update<T>(T row)
    {
        // Shares its lock with Generate; each write opens its own connection, and columns is
        // looked up by the row's runtime type, which must be a loaded table.
        lock (this)
        {
            using (SqliteConnection connection = YxSqliteHelper.Open(DB_NAME))
            {
                YxSqliteHelper.Update(connection, row, columns[row.GetType()]);
            }
        }
    }
    #endregion

    #region items
    public ItemInfo GetItemInfo(string id)
    {
        return GetDataItem<ItemInfo>(id);
    }

    public ItemInfo GetCostItemInfo(string id)
    {
        // Follows the item's price field to the item it is bought with.
        return GetItemInfo(GetItemInfo(id).price);
    }

    public ItemInfo GetEnergyInfo()
    {
        return GetItemInfo("item03");
    }

    public ItemInfo GetExtraSlot()
    {
        return GetItemInfo("energy_slot");
    }

    public ItemInfo GetFreeRoll()
    {
        return GetItemInfo("free_roll");
    }

    public ItemInfo GetGoldRoll()
    {
        return GetItemInfo("gold_roll");
    }

    public List<ItemInfo> GetCollectionRoll()
    {
        // Items are chosen by ID prefix and keep table order; the returned list is a new list.
        return SelectAll<ItemInfo>().FindAll(i => i.ID.StartsWith("card"));
    }

    public List<ItemInfo> GetShopItemInfo()
    {
        return SelectAll<ItemInfo>().FindAll(i => i.ID.StartsWith("package"));
    }

    public void UpdateItemInfo(string source, string itemId, int count, bool logFlurry = true, bool toChange = true)
    {
        UpdateItemInfo(source, GetItemInfo(itemId), count, logFlurry, toChange);
    }

    /// <summary>
    /// 道具数量增减count并保存; 得到武器即拥有; toChange时发出变更(ItemInfo事件).
    /// </summary>
    public void UpdateItemInfo(string source, ItemInfo itemInfo, int count, bool logFlurry = true, bool toChange = true)
    {
        // The count changes in memory and is saved at once; this method lets it go below zero, and
        // only Pay checks the balance before spending.
        itemInfo.count += count;
        Update(itemInfo);
        // An item whose ID is also a weapon ID stands for that weapon; the first positive count
        // marks it owned and saves the weapon row.
        WeaponInfo weaponInfo = GetWeaponInfo(itemInfo.ID);
        if (weaponInfo != null && itemInfo.count > 0 && !weaponInfo.isOwned)
        {
            weaponInfo.isOwned = true;
            Update(weaponInfo);
        }
        // source labels the change for the logger singleton.
        if (logFlurry)
        {
            Singleton<FlurryLogger>.Instance.Item_Change(source, itemInfo.ID, count);
        }
        if (toChange)
        {
            // The changed ItemInfo row itself is the posted event.
            EventManager.Instance.Post(itemInfo);
        }
    }

    public void BuyItemInfo(string itemId, int count, Action<ItemInfo> onOk = null, Action onFail = null)
    {
        BuyItemInfo(GetItemInfo(itemId), count, onOk, onFail);
    }

    /// <summary>
    /// 以price道具支付count x price_count买入; 不够时发出NotEnough, 不做改变.
    /// </summary>
    public void BuyItemInfo(ItemInfo itemInfo, int count, Action<ItemInfo> onOk, Action onFail = null)
    {
        // The cost scales with count: buying 3 of an item with price_count 50 spends 150 of the
        // price item and adds 3.
        Pay("Buy", itemInfo, itemInfo.price, count * itemInfo.price_count, count, onOk, onFail);
    }

    public void BuySpecial(WeaponInfo weaponInfo, Action<ItemInfo> onOk, Action onFail = null)
    {
        // One unit of the weapon's item, paid with special_price of the item named by
        // special_price_tye.
        Pay("Special", GetItemInfo(weaponInfo.ID), weaponInfo.special_price_tye, weaponInfo.special_price, 1, onOk, onFail);
    }

    public void UnlockWeaponInfo(WeaponInfo weaponInfo, Action<ItemInfo> onOk, Action onFail = null)
    {
        // Pays limit_price_count of limit_price_type for one unit, then sets limit_unlocked and
        // saves the weapon before the caller's onOk runs.
        Pay("Unlock", GetItemInfo(weaponInfo.ID), weaponInfo.limit_price_type, weaponInfo.limit_price_count, 1, info =>
        {
            weaponInfo.limit_unlocked = true;
            Update(weaponInfo);
            if (onOk != null)
            {
                onOk(info);
            }
        }, onFail);
    }

    private void Pay(string source, ItemInfo itemInfo, string priceId, int price, int count, Action<ItemInfo> onOk, Action onFail)
    {
        ItemInfo priceInfo = GetItemInfo(priceId);
        // The balance is checked before any change; on failure only the NotEnough event and onFail
        // happen, and every count stays as it was.
        if (priceInfo.count < price)
        {
            ItemInfo notEnough = new ItemInfo();
            notEnough.ID = itemInfo.ID;
            notEnough.price = priceId;
            EventManager.Instance.Post(new ItemInfoEvent(notEnough, ItemInfoEvent.Type.NotEnough));
            if (onFail != null)
            {
                onFail();
            }
            return;
        }
        // Spending comes before granting, and both use the default flags, so a purchase logs twice
        // and posts two item events before onOk gets the bought item.
        UpdateItemInfo(source, priceInfo, -price);
        UpdateItemInfo(source, itemInfo, count);
        if (onOk != null)
        {
            onOk(itemInfo);
        }
    }
    #endregion

    #region weapons
    public WeaponInfo GetWeaponInfo(string id)
    {
        return GetDataItem<WeaponInfo>(id);
    }

    public List<WeaponInfo> GetWeaponInfos(int type)
    {
        return SelectAll<WeaponInfo>().FindAll(w => w.type == type);
    }

    public List<WeaponInfo> GetWeaponInfos(WeaponInfo weaponInfo)
    {
        return GetWeaponInfos(weaponInfo.type);
    }

    public WeaponInfo Weapon1()
    {
        return GetWeaponInfo(Singleton<GameContext>.Instance.player_weapon1);
    }

    public WeaponInfo Weapon2()
    {
        return GetWeaponInfo(Singleton<GameContext>.Instance.player_weapon2);
    }

    public WeaponInfo GetNotOwnedWeapon()
    {
        // First weapon in table order that is not owned, or null.
        return SelectAll<WeaponInfo>().Find(w => !w.isOwned);
    }

    public WeaponInfo GetNewUnlock()
    {
        // First weapon flagged isNewUnlock that is still unowned and whose limit_level the player
        // has reached.
        return SelectAll<WeaponInfo>().Find(w => w.isNewUnlock && !w.isOwned && w.limit_level <= Singleton<GameContext>.Instance.player_level);
    }

    public WeaponInfo GetTriedWeaponInfo(MissionInfo missionInfo)
    {
        return string.IsNullOrEmpty(missionInfo.support) ? null : GetWeaponInfo(missionInfo.support);
    }

    public WeaponInfo GetSpecialSaleWeapon()
    {
        return SelectAll<WeaponInfo>().Find(w => w.isSpecialSale);
    }
    #endregion

    #region missions
    public List<MissionInfo> GetMissionInfos()
    {
        // Only missions with mission_group above zero are campaign missions; the next, previous,
        // latest-chapter, star and drop lookups below all use this filtered list in table order.
        return SelectAll<MissionInfo>().FindAll(m => m.mission_group > 0);
    }

    public List<MissionInfo> GetMissionInfos(int group)
    {
        return SelectAll<MissionInfo>().FindAll(m => m.mission_group == group);
    }

    public MissionInfo GetLastMissionInfo(string id)
    {
        List<MissionInfo> missionInfos = GetMissionInfos();
        int index = missionInfos.FindIndex(m => m.ID == id);
        // The first mission, or an ID not in the list (index -1), both yield the first mission.
        return missionInfos[Math.Max(0, index - 1)];
    }

    public MissionInfo GetNextMissionInfo(string id)
    {
        List<MissionInfo> missionInfos = GetMissionInfos();
        int index = missionInfos.FindIndex(m => m.ID == id);
        // Null for the last mission or for an unknown ID.
        return index >= 0 && index + 1 < missionInfos.Count ? missionInfos[index + 1] : null;
    }

    /// <summary>
    /// 最新解锁关卡所在章节(从0起).
    /// </summary>
    public int GetLatestMissionGroup()
    {
        // The last available mission in table order decides the chapter, made zero-based: group 3
        // gives 2, and none available gives 0.
        MissionInfo latest = GetMissionInfos().FindLast(m => m.IsAvailable());
        return latest == null ? 0 : latest.mission_group - 1;
    }

    public int GetMissionStarCount()
    {
        int count = 0;
        foreach (MissionInfo missionInfo in GetMissionInfos())
        {
            // Stars are the finished tasks summed over all campaign missions.
            count += missionInfo.GetFinishedTaskCount();
        }
        return count;
    }

    public List<TaskInfo> GetMissionTaskInfos(MissionInfo missionInfo)
    {
        // Init runs only while taskInfos is null, so tasks built in Prepare are reused.
        if (missionInfo.taskInfos == null)
        {
            missionInfo.Init();
        }
        return missionInfo.taskInfos;
    }

    public List<MissionInfo> GetPartFragMission(string itemId)
    {
        // Missions that list itemId in any of their three drop slots.
        return GetMissionInfos().FindAll(m => itemId == m.drop_item1 || itemId == m.drop_item2 || itemId == m.drop_item3);
    }

    public MissionGroup GetExtraMissionGroup(int group)
    {
        List<MissionGroup> groups = SelectAll<MissionGroup>();
        // Groups are addressed one-based by row position: group 2 is the second MissionGroup row,
        // while zero, negatives or numbers past the end give null.
        return group > 0 && group <= groups.Count ? groups[group - 1] : null;
    }

    public bool IsDownloaded(int group)
    {
        MissionGroup missionGroup = GetExtraMissionGroup(group);
        return missionGroup != null && missionGroup.isDownloaded();
    }

    public bool IsNeedDownload(int group)
    {
        MissionGroup missionGroup = GetExtraMissionGroup(group);
        // A group needs a download when its download_urls text is not empty.
        return missionGroup != null && !string.IsNullOrEmpty(missionGroup.download_urls);
    }
    #endregion

    #region rewards, skills, levels
    public List<RewardInfo> GetRewardInfos(string key)
    {
        return SelectAll<RewardInfo>().FindAll(r => r.reward_key == key);
    }

    /// <summary>
    /// 抽取key的奖励count轮: 每轮按权重抽sample次(可重复), sample为负时抽-sample次不重复;
    /// 每项得min..max个, apply时发放.
    /// </summary>
    public List<RewardInfo> Reward(string key, int count, bool apply)
    {
        List<RewardInfo> picked = new List<RewardInfo>();
        for (int round = 0; round < count; round++)
        {
            // Candidates are fetched fresh each round, so no-repeat removals only last within one
            // round.
            List<RewardInfo> candidates = GetRewardInfos(key);
            // The first candidate's sample sets how many draws a round makes; its sign picks draws
            // with repetition or without.
            int sample = candidates[0].sample;
            // A no-repeat round also stops once its candidates run out.
            for (int i = 0; i < Math.Abs(sample) && candidates.Count > 0; i++)
            {
                int total = 0;
                candidates.ForEach(r => total += r.weight);
                int roll = UnityEngine.Random.Range(0, total);
                // Weighted pick: roll lies in [0, total), and subtracting weights in order stops
                // at the row whose range holds it, e.g. weights 5, 3, 2 and roll 6 give 6-5=1,
                // then 1-3=-2, so the second row.
                RewardInfo rewardInfo = candidates.Find(r => (roll -= r.weight) < 0);
                if (sample < 0)
                {
                    candidates.Remove(rewardInfo);
                }
                // The clone carries this draw's rewardCount, so cached rows stay unchanged; max +
                // 1 makes the integer Range include max, e.g. min 2, max 4 gives 2, 3 or 4.
                rewardInfo = rewardInfo.Clone();
                rewardInfo.rewardCount = UnityEngine.Random.Range(rewardInfo.min, rewardInfo.max + 1);
                picked.Add(rewardInfo);
                if (apply)
                {
                    // With apply, each draw is added to its item at once under source "Reward".
                    UpdateItemInfo("Reward", rewardInfo.ItemInfo_ID, rewardInfo.rewardCount);
                }
            }
        }
        return picked;
    }

    public SkillInfo RandomBuySkill()
    {
        // Keeps skills whose item row exists with a positive price_count and whose tag names a
        // class deriving from AbsPassiveSkill; a tag that resolves to no type makes
        // IsAssignableFrom false.
        List<SkillInfo> skills = SelectAll<SkillInfo>().FindAll(s =>
        {
            ItemInfo itemInfo = GetItemInfo(s.ID);
            return itemInfo != null && itemInfo.price_count > 0
                && typeof(Jalrinor.Shooter.Skills.AbsPassiveSkill).IsAssignableFrom(Type.GetType("Jalrinor.Shooter.Skills." + s.tag));
        });
        // The integer Range excludes its max, so every index from 0 to Count-1 can come up.
        return skills[UnityEngine.Random.Range(0, skills.Count)];
    }

    public Levelup GetLevelup()
    {
        List<Levelup> levelups = SelectAll<Levelup>();
        // One-based row for player_level, capped at the last row: with 20 rows, level 25 returns
        // row 20.
        return levelups[Math.Min(levelups.Count, Singleton<GameContext>.Instance.player_level) - 1];
    }

    public Levelup GetLastLevelup()
    {
        List<Levelup> levelups = SelectAll<Levelup>();
        // Row for the previous level, kept within 1..Count: levels 1 and 2 both give the first
        // row, and level 10 gives the ninth.
        return levelups[Math.Max(1, Math.Min(levelups.Count, Singleton<GameContext>.Instance.player_level - 1)) - 1];
    }
    #endregion
}
