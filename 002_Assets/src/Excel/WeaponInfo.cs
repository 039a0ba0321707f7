/*
 * A weapon row whose four upgradeable stats are read from per-stat arrays at each stat's own level
 * index. Power, upgrade prices and upgrade checks are all derived from those levels. ShooterData
 * loads and saves these rows, and isOwned and the level fields are the state that changes and is
 * written back. Clone gives a shallow copy, so value fields such as currentCart can differ between
 * copies.
 */
using System;
using Jalrinor.Cs;
using Jalrinor.Datas.Sqlites.Orm.Attributes;

namespace Jalrinor.Excel
{
    /// <summary>
    /// 武器: 各部件(攻击, 暴击, 换弹, 精准)按等级取xxxList[等级]的值, 0级为初始值.
    /// </summary>
    [Serializable]
    public class WeaponInfo
    {
        /// <summary>
        /// Part keys for Level, MaxLevel and the price methods; GetUpPriceType relies on the
        /// five-character "PART_" prefix.
        /// </summary>
        public const string PART_ATT = "PART_ATT";
        public const string PART_CRI = "PART_CRI";
        public const string PART_RLD = "PART_RLD";
        public const string PART_ACC = "PART_ACC";

        /// <summary>
        /// Primary key that ShooterData.GetDataItem compares with string IDs.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string ID;
        public string name;
        public string icon_id;
        public int type;
        public int power_init;
        public float power_up_percent;
        public float dmg_range;
        public int cart;
        public float[] dmgList;
        public float[] criList;
        public float[] rldList;
        public int[] accList;
        public float[] dmgExtraList;
        public int up_price;
        public int up_option_price;
        public int quick_price;
        public int up_time;
        public int special_price;
        public string special_price_tye;
        public int limit_level;
        public string limit_price_type;
        public int limit_price_count;
        public string download_url;
        public int dmgLevel;
        public int criLevel;
        public int rldLevel;
        public int accLevel;
        public bool isOwned;
        public bool isNewUnlock;
        public bool isSpecialSale;
        public bool isSpecialSaled;
        public bool limit_unlocked;
        [NonSerialized]
        public int currentCart;

        /// <summary>
        /// 一把武器自己的一份: 弹夹各自计数.
        /// </summary>
        public WeaponInfo Clone()
        {
            // MemberwiseClone copies array references, so copies share the level arrays but keep
            // their own levels and currentCart.
            return (WeaponInfo)MemberwiseClone();
        }

        /// <summary>
        /// Each level must stay below its array's length; Next caps at the last entry, so at the
        /// top level the next value equals the current one.
        /// </summary>
        public float dmg { get { return dmgList[dmgLevel]; } }
        public float dmgNext { get { return Next(dmgList, dmgLevel); } }
        public float dmgMax { get { return dmgList[dmgList.Length - 1]; } }
        public float cri { get { return criList[criLevel]; } }
        public float criNext { get { return Next(criList, criLevel); } }
        public float criMax { get { return criList[criList.Length - 1]; } }
        public float rld { get { return rldList[rldLevel]; } }
        public float rldNext { get { return Next(rldList, rldLevel); } }
        public float rldMax { get { return rldList[rldList.Length - 1]; } }
        public int acc { get { return accList[accLevel]; } }
        public int accNext { get { return Next(accList, accLevel); } }
        public int accMax { get { return accList[accList.Length - 1]; } }

        /// <summary>
        /// Power grows linearly with the summed levels: power_init 100, power_up_percent 0.25 and
        /// total level 4 give (int)(100 * 2) = 200.
        /// </summary>
        public int power { get { return Power(dmgLevel + criLevel + rldLevel + accLevel); } }
        /// <summary>
        /// Uses each array's top index, i.e. all lengths minus four.
        /// </summary>
        public int powerMax { get { return Power(dmgList.Length + criList.Length + rldList.Length + accList.Length - 4); } }

        public bool isEquiped
        {
            get { return ID == Singleton<GameContext>.Instance.player_weapon1 || ID == Singleton<GameContext>.Instance.player_weapon2; }
        }

        private static T Next<T>(T[] list, int level)
        {
            return list[Math.Min(level + 1, list.Length - 1)];
        }

        private int Power(int levels)
        {
            return (int)(power_init * (1 + levels * power_up_percent));
        }

        /// <summary>
        /// An unknown part reads as level 0 here and max 0 in MaxLevel, so IsUpdatable is false for
        /// it.
        /// </summary>
        private int Level(string part)
        {
            switch (part)
            {
                case PART_ATT: return dmgLevel;
                case PART_CRI: return criLevel;
                case PART_RLD: return rldLevel;
                case PART_ACC: return accLevel;
            }
            return 0;
        }

        private int MaxLevel(string part)
        {
            switch (part)
            {
                case PART_ATT: return dmgList.Length - 1;
                case PART_CRI: return criList.Length - 1;
                case PART_RLD: return rldList.Length - 1;
                case PART_ACC: return accList.Length - 1;
            }
            return 0;
        }

        public bool IsUpdatable(string part)
        {
            // Only an owned weapon can upgrade, and only while the part is below its top index.
            return isOwned && Level(part) < MaxLevel(part);
        }

        public bool IsUpdatable()
        {
            return IsUpdatable(PART_ATT) || IsUpdatable(PART_CRI) || IsUpdatable(PART_RLD) || IsUpdatable(PART_ACC);
        }

        /// <summary>
        /// 未拥有且以碎片购买时显示碎片进度.
        /// </summary>
        public bool IsShowPart()
        {
            ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(ID);
            return !isOwned && itemInfo != null && itemInfo.price.StartsWith("Fragment");
        }

        public int GetUpTime(int level)
        {
            // Linear in the level passed in: up_time 30 at level 3 gives 90.
            return up_time * level;
        }

        public int GetUpPrice(string part)
        {
            // Grows with the part's current level: up_price 200 at level 2 costs 600.
            return up_price * (Level(part) + 1);
        }

        public string GetUpPriceType(string part)
        {
            // Drops the "PART_" prefix and lowercases the rest, so PART_ATT becomes part_frag_att.
            return "part_frag_" + part.Substring(5).ToLower();
        }

        public int GetUpOptionPrice(string part)
        {
            return up_option_price * (Level(part) + 1);
        }

        public string GetUpOptionPriceType(string part)
        {
            return "item02";
        }

        public int GetQuickPrice(string part)
        {
            return quick_price;
        }

        public string GetQuickPriceType(string part)
        {
            return "item01";
        }
    }
}
