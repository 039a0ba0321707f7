/*
 * Keeps timers that survive restarts by storing each item in PlayerPrefs as one line
 * "session|epoch milliseconds|tag|flag" and parsing the lines back in Awake. Add, both Remove
 * overloads and the per-frame Update change the list and then rewrite the whole key. Update
 * removes every timer whose UTC time has passed and posts each through EventManager.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Events;

/// <summary>
/// 后台计时: 按session保存的真实时间(UTC)定时, 退出后仍然有效; 到时从列表移除并发出该项(EventManager).
/// </summary>
public class BgTimer : SingletonScript<BgTimer>
{
    public const string KEY = "BG_TIMER_ITEMS";

    public class BgTimerItem
    {
        /// <summary>
        /// Unix epoch in UTC; saved times are milliseconds from it.
        /// </summary>
        public static DateTime sFromTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public string session;
        public DateTime time;
        public string tag;
        public bool isExtraUpdate;

        public static long DateTimeToJavaTimeStamp(DateTime dateTime)
        {
            // ToUniversalTime treats an Unspecified time as local, so item times should be UTC;
            // one second after the epoch gives 1000.
            return (long)(dateTime.ToUniversalTime() - sFromTime).TotalMilliseconds;
        }
    }

    public List<BgTimerItem> bgTimerItems = new List<BgTimerItem>();

    public override void Awake()
    {
        base.Awake();
        // DontDestroyOnLoad keeps the timers and the per-frame check alive across scene loads.
        DontDestroyOnLoad(gameObject);
        // RemoveEmptyEntries drops the empty string that a missing key or an empty list produces.
        foreach (string line in PlayerPrefs.GetString(KEY).Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] parts = line.Split('|');
            BgTimerItem item = new BgTimerItem();
            item.session = parts[0];
            item.time = BgTimerItem.sFromTime.AddMilliseconds(long.Parse(parts[1], CultureInfo.InvariantCulture));
            item.tag = parts[2];
            // Only "1" reads as true, matching what Save writes.
            item.isExtraUpdate = parts[3] == "1";
            bgTimerItems.Add(item);
        }
    }

    public BgTimerItem GetItem(string session)
    {
        return bgTimerItems.Find(item => item.session == session);
    }

    /// <summary>
    /// 加入或替换同一session的计时.
    /// </summary>
    public void Add(BgTimerItem item)
    {
        // Keeps at most one timer per session by replacing any existing one.
        bgTimerItems.RemoveAll(i => i.session == item.session);
        bgTimerItems.Add(item);
        Save();
    }

    public void Remove(string session)
    {
        bgTimerItems.RemoveAll(i => i.session == session);
        Save();
    }

    public void Remove(BgTimerItem item)
    {
        bgTimerItems.Remove(item);
        Save();
    }

    void Update()
    {
        // Compares with UtcNow, matching the UTC times that Awake rebuilds.
        List<BgTimerItem> due = bgTimerItems.FindAll(item => item.time <= DateTime.UtcNow);
        if (due.Count > 0)
        {
            // Due items are removed and saved before posting, so a handler that calls Add for the
            // same session keeps its new timer.
            bgTimerItems.RemoveAll(due.Contains);
            Save();
            foreach (BgTimerItem item in due)
            {
                EventManager.Instance.Post(item);
            }
        }
    }

    private void Save()
    {
        List<string> lines = new List<string>();
        foreach (BgTimerItem item in bgTimerItems)
        {
            // A session or tag holding '|' or a newline would break parsing, since those
            // characters separate the fields and the lines.
            lines.Add(item.session + "|" + BgTimerItem.DateTimeToJavaTimeStamp(item.time) + "|" + item.tag + "|" + (item.isExtraUpdate ? "1" : "0"));
        }
        PlayerPrefs.SetString(KEY, string.Join("\n", lines.ToArray()));
    }
}

/// <summary>
/// 依赖后台计时的单例脚本.
/// </summary>
public class AbsBgTimerTask<T> : SingletonScript<T> where T : MonoBehaviour
{
    /// <summary>
    /// Empty by default; subclasses may override it.
    /// </summary>
    public virtual void Start()
    {
    }
}
