/*
 * Keeps the player's save as named values in one in-memory cache, filled on first read from
 * PlayerPrefs or from a defaults table. Each typed property uses its own name as the key through
 * CallerMemberName, so reading or setting it goes through GetKv or SetKv; other code can also
 * reach keys that have no property. A change updates the cache, writes PlayerPrefs only for keys
 * that IsKept allows, then calls the listeners registered for that key with the old and new
 * values. Prepare clears the cache and records the install day; OgReset drops per-round values so
 * that they read as defaults again.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Jalrinor.Cs;

/// <summary>
/// 存档: 每个字段是一个键值, 修改后保存到PlayerPrefs并通知该键的监听者.
/// og_*是一局的计数(OgReset清零), tmp_*与*_tmp只在本次运行有效, 不保存.
/// </summary>
public class GameContext : Singleton<GameContext>
{
    public static float sCrosshairTime;

    public CombatantStateType playerState;

    /// <summary>
    /// First-read values for keys not yet in PlayerPrefs; a key missing here reads as its type's
    /// zero value, or null for a string. Entries are boxed with the exact type the property reads,
    /// so player_hp must stay an int and setting_controll a float, or the unboxing cast in GetKv
    /// fails.
    /// </summary>
    private static readonly Dictionary<string, object> defaults = new Dictionary<string, object>
    {
        { "tutorials_all", true }, { "setting_music", true }, { "setting_sound", true }, { "setting_notification", true },
        { "setting_moregames", true }, { "setting_shop", true }, { "setting_quest", true }, { "setting_controll", 0.5f },
        { "player_level", 1 }, { "player_hp", 1000 }, { "player_name", "Player" },
        { "player_weapon1", "WeaponInfo_01" }, { "player_weapon2", "WeaponInfo_02" },
        { "player_skill1", "SkillInfo_01" }, { "player_skill2", "SkillInfo_02" }, { "player_skill3", "SkillInfo_03" },
        { "player_shield_cold", 10f }, { "player_shield_time", 5f }, { "player_shield_def", 0.5f },
        { "tmp_combo_time_once", 3f }, { "tmp_game_cash", 1f }, { "tmp_game_drop", 1f }, { "tmp_game_exp", 1f },
        { "weapon_att_max", 300 }, { "weapon_cri_max", 60 }, { "weapon_rld_max", 100 }, { "weapon_acc_max", 100 },
    };

    /// <summary>
    /// Cache of every value read or set in this run, keyed by property name or by any string passed
    /// to GetKv or SetKv.
    /// </summary>
    private readonly Dictionary<string, object> values = new Dictionary<string, object>();
    /// <summary>
    /// Holds one combined delegate per key; RegisterKvListener chains onto it, so several listeners
    /// for one key run in registration order.
    /// </summary>
    private readonly Dictionary<string, Delegate> listeners = new Dictionary<string, Delegate>();

    /// <summary>
    /// Each property's name is its save key, so renaming a property changes the key and loses the
    /// value stored under the old name.
    /// </summary>
    public bool tutorials_all { get { return Get<bool>(); } set { Set(value); } }
    public bool tutorials_mission { get { return Get<bool>(); } set { Set(value); } }
    public bool tutorials_upgrade { get { return Get<bool>(); } set { Set(value); } }
    public bool tutorials_start { get { return Get<bool>(); } set { Set(value); } }
    public bool setting_music { get { return Get<bool>(); } set { Set(value); } }
    public bool setting_sound { get { return Get<bool>(); } set { Set(value); } }
    public bool setting_notification { get { return Get<bool>(); } set { Set(value); } }
    public bool setting_moregames { get { return Get<bool>(); } set { Set(value); } }
    public bool setting_shop { get { return Get<bool>(); } set { Set(value); } }
    public bool setting_quest { get { return Get<bool>(); } set { Set(value); } }
    public float setting_controll { get { return Get<float>(); } set { Set(value); } }
    public bool newquest { get { return Get<bool>(); } set { Set(value); } }

    public int player_level { get { return Get<int>(); } set { Set(value); } }
    public int player_exp { get { return Get<int>(); } set { Set(value); } }
    public int player_hp { get { return Get<int>(); } set { Set(value); } }
    public string player_name { get { return Get<string>(); } set { Set(value); } }
    public string player_weapon1 { get { return Get<string>(); } set { Set(value); } }
    public string player_weapon2 { get { return Get<string>(); } set { Set(value); } }
    public string player_skill1 { get { return Get<string>(); } set { Set(value); } }
    public string player_skill2 { get { return Get<string>(); } set { Set(value); } }
    public string player_skill3 { get { return Get<string>(); } set { Set(value); } }
    public string player_skill_extra { get { return Get<string>(); } set { Set(value); } }
    public int player_skill1_extra { get { return Get<int>(); } set { Set(value); } }
    public int player_skill2_extra { get { return Get<int>(); } set { Set(value); } }
    public int player_skill3_extra { get { return Get<int>(); } set { Set(value); } }
    public float player_shield_cold { get { return Get<float>(); } set { Set(value); } }
    public float player_shield_time { get { return Get<float>(); } set { Set(value); } }
    public float player_shield_def { get { return Get<float>(); } set { Set(value); } }
    public int player_exp_tmp { get { return Get<int>(); } set { Set(value); } }
    public int player_money_tmp { get { return Get<int>(); } set { Set(value); } }
    public int weapon_att_max { get { return Get<int>(); } set { Set(value); } }
    public int weapon_cri_max { get { return Get<int>(); } set { Set(value); } }
    public int weapon_rld_max { get { return Get<int>(); } set { Set(value); } }
    public int weapon_acc_max { get { return Get<int>(); } set { Set(value); } }

    /// <summary>
    /// og_ values are never written to PlayerPrefs, so they live only in the cache, and OgReset
    /// removing them is enough to reset them.
    /// </summary>
    public bool og_win { get { return Get<bool>(); } set { Set(value); } }
    public bool og_assault_used { get { return Get<bool>(); } set { Set(value); } }
    public bool og_sniper_used { get { return Get<bool>(); } set { Set(value); } }
    public int og_bomber_used { get { return Get<int>(); } set { Set(value); } }
    public int og_grenade_used { get { return Get<int>(); } set { Set(value); } }
    public int og_head_shot { get { return Get<int>(); } set { Set(value); } }
    public int og_oildrum_killed { get { return Get<int>(); } set { Set(value); } }
    public int og_grenade_killed { get { return Get<int>(); } set { Set(value); } }
    public int og_bomber_killed { get { return Get<int>(); } set { Set(value); } }
    public int og_shot_count { get { return Get<int>(); } set { Set(value); } }
    public int og_combo_count { get { return Get<int>(); } set { Set(value); } }

    /// <summary>
    /// tmp_ values and the two _tmp ones are not saved either, but OgReset keeps them, so they last
    /// until Prepare clears the cache or the app ends.
    /// </summary>
    public bool tmp_ad { get { return Get<bool>(); } set { Set(value); } }
    public bool tmp_failed_showed { get { return Get<bool>(); } set { Set(value); } }
    public bool tmp_energy_free { get { return Get<bool>(); } set { Set(value); } }
    public int tmp_failed { get { return Get<int>(); } set { Set(value); } }
    public string tmp_current_mission { get { return Get<string>(); } set { Set(value); } }
    public string tmp_open_type { get { return Get<string>(); } set { Set(value); } }
    public string tmp_buy_type { get { return Get<string>(); } set { Set(value); } }
    public float tmp_combo_time_current { get { return Get<float>(); } set { Set(value); } }
    public float tmp_combo_time_once { get { return Get<float>(); } set { Set(value); } }
    public float tmp_game_cash { get { return Get<float>(); } set { Set(value); } }
    public float tmp_game_drop { get { return Get<float>(); } set { Set(value); } }
    public float tmp_game_exp { get { return Get<float>(); } set { Set(value); } }

    public bool st_purchase_buck_first { get { return Get<bool>(); } set { Set(value); } }
    public bool st_purchase_gold_first { get { return Get<bool>(); } set { Set(value); } }
    public int st_install_day { get { return Get<int>(); } set { Set(value); } }
    public int st_mission_max { get { return Get<int>(); } set { Set(value); } }
    public int st_time_played { get { return Get<int>(); } set { Set(value); } }
    public int st_support_purchased { get { return Get<int>(); } set { Set(value); } }
    public int st_continuously_7 { get { return Get<int>(); } set { Set(value); } }
    public int st_notplay_7 { get { return Get<int>(); } set { Set(value); } }
    public int st_finish_totourial { get { return Get<int>(); } set { Set(value); } }
    public int st_lottery_spin { get { return Get<int>(); } set { Set(value); } }
    public int st_weapon_owned { get { return Get<int>(); } set { Set(value); } }
    public int st_weapon_upgrade { get { return Get<int>(); } set { Set(value); } }
    public int st_quick_delivery { get { return Get<int>(); } set { Set(value); } }
    public int st_grenade_kill { get { return Get<int>(); } set { Set(value); } }
    public int st_bomber_kill { get { return Get<int>(); } set { Set(value); } }
    public int st_heal_intime { get { return Get<int>(); } set { Set(value); } }

    /// <summary>
    /// 载入存档(当前数据目录的PlayerPrefs), 记下安装后的天数.
    /// </summary>
    public void Prepare()
    {
        // Dropping the cache makes every later read go back to PlayerPrefs or the defaults.
        values.Clear();
        // The install date is written once, on the first run, and is never overwritten.
        if (!PlayerPrefs.HasKey("st_install_date"))
        {
            PlayerPrefs.SetString("st_install_date", DateTime.UtcNow.Date.ToString("yyyy-MM-dd"));
        }
        // Whole days from the stored date to today in UTC; a date three days back gives 3. Setting
        // this through the property also saves it, since st_ keys are kept.
        st_install_day = (int)(DateTime.UtcNow.Date - DateTime.Parse(PlayerPrefs.GetString("st_install_date"))).TotalDays;
        Dev.Log.D("[GameContext] save prepared from " + Application.persistentDataPath);
    }

    /// <summary>
    /// 新的一局: og_*与本局的其他键值清零.
    /// </summary>
    public void OgReset()
    {
        // Loops over a copy of the keys because removing from the dictionary while enumerating it
        // would throw.
        foreach (string key in new List<string>(values.Keys))
        {
            // A key with no matching property came from GetKv or SetKv with a free-form name and
            // is also treated as per-round; its next read brings back the default, or the stored
            // PlayerPrefs value for a kept key.
            if (key.StartsWith("og_") || typeof(GameContext).GetProperty(key) == null)
            {
                values.Remove(key);
            }
        }
    }

    /// <summary>
    /// On a cache miss, the value type comes from the property of that name, or from T when there
    /// is none. A kept key stored in PlayerPrefs is loaded; otherwise the defaults table is used.
    /// Non-null results are cached, so a key that was found is read from PlayerPrefs only once
    /// until the cache is cleared.
    /// </summary>
    public T GetKv<T>(string key)
    {
        object value;
        if (!values.TryGetValue(key, out value))
        {
            PropertyInfo property = typeof(GameContext).GetProperty(key);
            Type type = property != null ? property.PropertyType : typeof(T);
            if (IsKept(key) && PlayerPrefs.HasKey(key))
            {
                value = Load(key, type);
            }
            else if (!defaults.TryGetValue(key, out value) && type.IsValueType)
            {
                // Only value types get a zero value here; a string with no stored value and no
                // default stays null, is not cached and is returned as null.
                value = Activator.CreateInstance(type);
            }
            if (value != null)
            {
                values[key] = value;
            }
        }
        // The cast unboxes, so T must match the stored type exactly; reading an int key as a float
        // throws.
        return (T)value;
    }

    /// <summary>
    /// Saves only keys that are kept and backed by a property; messages are handed to the listeners
    /// unchanged.
    /// </summary>
    public void SetKv<T>(string key, T value, params object[] messages)
    {
        Change(key, value, IsKept(key) && typeof(GameContext).GetProperty(key) != null, messages);
    }

    /// <summary>
    /// Reads, updates and writes the value: for example, SetKv&lt;int&gt;("player_exp", x =&gt; x +
    /// 10) on 40 stores 50 and notifies listeners with 40 and 50.
    /// </summary>
    public void SetKv<T>(string key, Func<T, T> update)
    {
        SetKv(key, update(GetKv<T>(key)));
    }

    /// <summary>
    /// Always writes PlayerPrefs, including keys with no property or with an og_ or tmp_ prefix
    /// that SetKv would leave unsaved.
    /// </summary>
    public void SetKvPref<T>(string key, T value, params object[] messages)
    {
        Change(key, value, true, messages);
    }

    /// <summary>
    /// Delegate.Combine with a null first argument returns the listener itself, so the first
    /// registration needs no special case.
    /// </summary>
    public void RegisterKvListener<T>(string key, Action<string, T, T, object[]> listener)
    {
        Delegate d;
        listeners.TryGetValue(key, out d);
        listeners[key] = Delegate.Combine(d, listener);
    }

    /// <summary>
    /// Removing the last listener leaves a null entry, which Change treats as having no listener.
    /// </summary>
    public void UnregisterKvListener<T>(string key, Action<string, T, T, object[]> listener)
    {
        Delegate d;
        if (listeners.TryGetValue(key, out d))
        {
            listeners[key] = Delegate.Remove(d, listener);
        }
    }

    /// <summary>
    /// CallerMemberName fills key with the calling property's name, which is how each property
    /// finds its save key.
    /// </summary>
    private T Get<T>([CallerMemberName] string key = null)
    {
        return GetKv<T>(key);
    }

    private void Set<T>(T value, [CallerMemberName] string key = null)
    {
        SetKv(key, value);
    }

    /// <summary>
    /// The order is: read the old value, update the cache, optionally save, then notify, so a
    /// listener that reads the key already sees the new value.
    /// </summary>
    private void Change<T>(string key, T value, bool keep, object[] messages)
    {
        // Reading first may load or default the value into the cache, so listeners get a real
        // previous value.
        T oldValue = GetKv<T>(key);
        values[key] = value;
        if (keep)
        {
            Save(key, value);
        }
        Delegate d;
        listeners.TryGetValue(key, out d);
        // The as-cast succeeds only when the registered listeners use the same T as this change;
        // with a different T they are skipped.
        Action<string, T, T, object[]> listener = d as Action<string, T, T, object[]>;
        if (listener != null)
        {
            listener(key, oldValue, value, messages);
        }
    }

    /// <summary>
    /// Keys starting with og_ or tmp_, or ending with _tmp, live only in memory.
    /// </summary>
    private static bool IsKept(string key)
    {
        return !key.StartsWith("og_") && !key.StartsWith("tmp_") && !key.EndsWith("_tmp");
    }

    private static void Save(string key, object value)
    {
        // A bool is stored as the int 1 or 0 because PlayerPrefs has no bool type; Load reads any
        // nonzero value back as true.
        if (value is bool)
            PlayerPrefs.SetInt(key, (bool)value ? 1 : 0);
        else if (value is int)
            PlayerPrefs.SetInt(key, (int)value);
        else if (value is float)
            PlayerPrefs.SetFloat(key, (float)value);
        else
            PlayerPrefs.SetString(key, value as string);
    }

    /// <summary>
    /// Load chooses by the property type, not by what was saved, so a key must keep its type
    /// between runs.
    /// </summary>
    private static object Load(string key, Type type)
    {
        if (type == typeof(bool))
            return PlayerPrefs.GetInt(key) != 0;
        if (type == typeof(int))
            return PlayerPrefs.GetInt(key);
        if (type == typeof(float))
            return PlayerPrefs.GetFloat(key);
        return PlayerPrefs.GetString(key);
    }
}
