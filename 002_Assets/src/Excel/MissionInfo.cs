/*
 * Row types for missions and their content. MissionInfo.Init resolves the comma-separated task IDs
 * into TaskInfo rows, and AIInfos gives each play fresh copies of the mission's enemy rows.
 * MissionGroup turns download_urls into asset bundle names and asks DownloadManager for progress.
 * AIInfo drives one enemy: StartListeningGen waits on a GameContext value before spawning it,
 * CalcAI parses its schedule into triggers, and NextTrigger hands those out strictly in order.
 */
using System;
using System.Collections.Generic;
using Jalrinor.Cs;
using Jalrinor.Datas.Sqlites.Orm.Attributes;

namespace Jalrinor.Excel
{
    /// <summary>
    /// 关卡: 三个任务(tasks), 掉落道具drop_item1..3(概率drop_rate), 完成的任务数即星数.
    /// </summary>
    [Serializable]
    public class MissionInfo
    {
        [Column(IsPrimaryKey = true)]
        public string ID;
        public string name;
        public string mission_code;
        public int mission_group;
        public string mission_info;
        public string mission_scene;
        public int type;
        public bool night_vision;
        public int time;
        public int energy_cost;
        public int machine_gun_power;
        public int sniper_power;
        public int star_limit;
        public bool is_locked;
        public string drop_item1;
        public string drop_item2;
        public string drop_item3;
        public float drop_rate;
        public string tasks;
        public string support;
        public string win_trigger;
        public string lose_trigger;
        public string win_settlement;
        public bool isTried;
        public bool isTask1Complete;
        public bool isTask2Complete;
        public bool isTask3Complete;
        [NonSerialized]
        public List<TaskInfo> taskInfos;

        public void Init()
        {
            taskInfos = new List<TaskInfo>();
            // IDs are split on commas without trimming, so 'a, b' looks up ' b'; every ID must
            // resolve to a TaskInfo row.
            foreach (string id in tasks.Split(','))
            {
                TaskInfo taskInfo = ShooterData.Instance.GetDataItem<TaskInfo>(id);
                taskInfo.Init();
                taskInfos.Add(taskInfo);
            }
        }

        public bool IsAvailable()
        {
            return !is_locked;
        }

        /// <summary>
        /// 本关敌人的出场行, 每局一份, 运行时状态不带入下局.
        /// </summary>
        public List<AIInfo> AIInfos()
        {
            // Cloning each row lets generated, the warning state, the timers and the triggers
            // start fresh every play, with characterInfo copied as well.
            return ShooterData.Instance.SelectAll<AIInfo>().FindAll(row => row.mission_id == ID).ConvertAll(row => row.Clone());
        }

        public int GetFinishedTaskCount()
        {
            // Stars are the number of completed tasks; for example, tasks 1 and 3 complete give 2.
            return (isTask1Complete ? 1 : 0) + (isTask2Complete ? 1 : 0) + (isTask3Complete ? 1 : 0);
        }

        /// <summary>
        /// 敌人死亡时的掉落: 道具ID, 不掉落时为空.
        /// </summary>
        public string Drop()
        {
            List<string> items = new List<string>();
            foreach (string item in new string[] { drop_item1, drop_item2, drop_item3 })
            {
                // Empty slots are skipped, so a mission with one drop item always drops that item
                // when the roll succeeds.
                if (!string.IsNullOrEmpty(item))
                {
                    items.Add(item);
                }
            }
            // The chance is drop_rate scaled by tmp_game_drop. For example, 0.2 * 1.5 = 0.3, so an
            // item drops when Random.value is below 0.3.
            if (items.Count == 0 || UnityEngine.Random.value >= drop_rate * Singleton<GameContext>.Instance.tmp_game_drop)
            {
                return string.Empty;
            }
            // The integer Range excludes its upper bound, so each listed item is equally likely.
            return items[UnityEngine.Random.Range(0, items.Count)];
        }
    }

    /// <summary>
    /// 关卡任务: condition为"键值[:最小值]", 本局键值达到即完成.
    /// </summary>
    [Serializable]
    public class TaskInfo
    {
        [Column(IsPrimaryKey = true)]
        public string ID;
        public string name;
        public string condition;
        private string key;
        private float min;

        public void Init()
        {
            string[] parts = condition.Split(':');
            // A condition 'key:2.5' gives key 'key' and min 2.5; a bare 'key' needs a value of at
            // least 1.
            key = parts[0];
            // InvariantCulture makes '2.5' parse the same under any device locale.
            min = parts.Length > 1 ? float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture) : 1;
        }

        public bool IsFinished()
        {
            // Convert.ToSingle accepts ints, floats and numeric strings. A null value converts to
            // 0, so the task then counts as finished only when min is 0 or less.
            return Convert.ToSingle(Singleton<GameContext>.Instance.GetKv<object>(key)) >= min;
        }
    }

    [Serializable]
    public class MissionGroup
    {
        [Column(IsPrimaryKey = true)]
        public string ID;
        public string group_icon;
        public string group_title;
        public string group_info;
        public string group_size;
        public string download_urls;

        // 关卡包: download_urls中的场景, 文件名为其资源包名, id含本组ID.
        private string[] Packs()
        {
            // A null or empty download_urls yields no packs, so isDownloaded returns true and
            // CurrentSize returns 0.
            string[] scenes = (download_urls ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            return Array.ConvertAll(scenes, scene => AssetBundleLoader.Instance.GetAssetBundleNameWithExt(scene));
        }

        public void Download()
        {
            foreach (string pack in Packs())
            {
                // Each download is keyed by group ID plus pack name, and isDownloading and
                // CurrentSize use the same key to find it again.
                Jalrinor.Net.DownloadManager.Instance.Download(ID + "/" + pack, pack, "", "", false);
            }
        }

        public bool isDownloading()
        {
            // True while any pack still has an active downloader.
            return Array.Exists(Packs(), pack => Jalrinor.Net.DownloadManager.Instance.GetDownloader(ID + "/" + pack) != null);
        }

        public bool isDownloaded()
        {
            return Array.TrueForAll(Packs(), pack => Jalrinor.Net.DownloadManager.Exists(pack));
        }

        public long CurrentSize()
        {
            long size = 0;
            foreach (string pack in Packs())
            {
                Jalrinor.Net.IDownloader downloader = Jalrinor.Net.DownloadManager.Instance.GetDownloader(ID + "/" + pack);
                string path = Jalrinor.Net.DownloadManager.DIR + pack;
                // Takes the bytes from an active download if there is one, otherwise the size of
                // the file at DIR + pack, otherwise 0.
                size += downloader != null ? downloader.CurrentSize : System.IO.File.Exists(path) ? new System.IO.FileInfo(path).Length : 0;
            }
            return size;
        }

        /// <summary>
        /// group_size如"12.5M".
        /// </summary>
        public long TotalSize()
        {
            float mb;
            // For example, '12.5M' becomes 12.5 and then 13107200 bytes. An unparsable value
            // leaves mb at 0, so the total is 0.
            float.TryParse((group_size ?? "").TrimEnd('M', 'm'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out mb);
            return (long)(mb * 1024 * 1024);
        }
    }

    [Serializable]
    public class CharacterInfo
    {
        [Column(IsPrimaryKey = true)]
        public string ID;
        public string name;
        public string icon;
        public string type;
        public string path;
        public int hp;
        public int atk;
        public int power;
        public int exp;
        public int money;
        public int level;
        public float rage;
        public string weapon1;
        public string weapon2;
        public string SkillInfo_ID_1;
        public string SkillInfo_ID_2;
        public string SkillInfo_ID_3;
        public string mask_list;
        [NonSerialized]
        public int currentHp;

        public CharacterInfo DeepClone()
        {
            // MemberwiseClone is enough here because every field is a string or a value type, so
            // changing currentHp on the copy leaves the source alone.
            return (CharacterInfo)MemberwiseClone();
        }
    }

    /// <summary>
    /// 关卡中一个敌人的出场与行动: ai为"秒数:动作"列表, 以w开头的秒数从被警觉起计.
    /// </summary>
    [Serializable]
    public class AIInfo
    {
        /// <summary>
        /// One scheduled action. The shown code never sets triggered, so NextTrigger relies on
        /// callers to mark a step after running it.
        /// </summary>
        public abstract class AbsAITrigger
        {
            public string actionName;
            public bool triggered;
            public float time;

            public abstract bool IsReady(AIInfo aiInfo);
        }

        public class TimeTrigger : AbsAITrigger
        {
            public override bool IsReady(AIInfo aiInfo)
            {
                // Ready once generateTime, the time since spawn, has reached this trigger's time.
                return aiInfo.generateTime >= time;
            }
        }

        public class WarnTrigger : AbsAITrigger
        {
            public override bool IsReady(AIInfo aiInfo)
            {
                // The enemy must be warned first, and this trigger's time then counts against
                // warningTime.
                return aiInfo.isWarned && aiInfo.warningTime >= time;
            }
        }

        [Column(IsPrimaryKey = true)]
        public string ID;
        public string mission_id;
        public string character_id;
        public string group_id;
        public string spawn_id;
        public string gen_condition;
        public string tag;
        public string ai;
        [NonSerialized]
        public CharacterInfo characterInfo;
        /// <summary>
        /// Set when the row spawns, so later Gen calls do not spawn it again.
        /// </summary>
        [NonSerialized]
        public bool generated;
        [NonSerialized]
        public bool isWarned;
        [NonSerialized]
        public float generateTime;
        [NonSerialized]
        public float warningTime;
        /// <summary>
        /// Filled by CalcAI and replaced with an empty list by Clone.
        /// </summary>
        private List<AbsAITrigger> triggers = new List<AbsAITrigger>();
        private string genKey;
        /// <summary>
        /// Stored as Delegate because the listener is either int-typed or string-typed;
        /// StopListeningGen checks which type it is before unregistering.
        /// </summary>
        private Delegate genListener;

        /// <summary>
        /// 生成条件"键:值": 键(如group_1_killed)的数值达到值, 或文字(如carrier_gen)等于值时生成; 无条件则立即生成.
        /// </summary>
        public void StartListeningGen()
        {
            // A null gen_condition becomes an empty key, so the enemy spawns at once.
            string[] condition = (gen_condition ?? "").Split(':');
            genKey = condition[0];
            if (genKey.Length == 0)
            {
                Gen();
                return;
            }
            // For example, 'k:5' registers an int listener that fires at 5 or more, 'k:on'
            // registers a string listener that fires on an exact match, and a condition with no
            // colon compares against an empty string.
            string target = condition.Length > 1 ? condition[1] : "";
            int count;
            if (int.TryParse(target, out count))
            {
                Action<string, int, int, object[]> listener = (key, oldValue, newValue, messages) => { if (newValue >= count) Gen(); };
                genListener = listener;
                GameContext.Instance.RegisterKvListener(genKey, listener);
            }
            else
            {
                Action<string, string, string, object[]> listener = (key, oldValue, newValue, messages) => { if (newValue == target) Gen(); };
                genListener = listener;
                GameContext.Instance.RegisterKvListener(genKey, listener);
            }
        }

        public void StopListeningGen()
        {
            // The type test picks the matching Unregister overload, because the stored delegate
            // has to be removed under its own type.
            if (genListener is Action<string, int, int, object[]>)
                GameContext.Instance.UnregisterKvListener(genKey, (Action<string, int, int, object[]>)genListener);
            else if (genListener != null)
                GameContext.Instance.UnregisterKvListener(genKey, (Action<string, string, string, object[]>)genListener);
            // Clearing the listener makes a second stop do nothing.
            genListener = null;
        }

        // 条件满足的下一帧生成: 满足条件的那次击杀结算时本行尚未生成, 不算全部出场.
        private void Gen()
        {
            // Stopping first means one StartListeningGen leads to at most one Gen from its
            // listener.
            StopListeningGen();
            SingletonScript<Handler>.Instance.HandleDelay(message =>
            {
                AICampCommander camp = SingletonScript<GameCommander>.Instance.FindCampCommander(Camp.Camp1) as AICampCommander;
                // If Camp1 has no AICampCommander at that moment, the row is not spawned, and
                // because the listener is already removed it is not retried.
                if (camp != null && !generated)
                {
                    generated = true;
                    camp.Spawn(this);
                }
            }, 0);
        }

        public AIInfo Clone()
        {
            // MemberwiseClone would share characterInfo and triggers with the source, so both are
            // replaced: characterInfo with a copy, and triggers with an empty list for CalcAI to
            // fill.
            AIInfo copy = (AIInfo)MemberwiseClone();
            copy.characterInfo = characterInfo.DeepClone();
            copy.triggers = new List<AbsAITrigger>();
            return copy;
        }

        public void CalcAI()
        {
            // Clearing first makes a repeated CalcAI rebuild the list instead of appending to it.
            triggers.Clear();
            foreach (string step in ai.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = step.Split(':');
                // For example, '5:move,w2:fire' gives a TimeTrigger at 5 s and a WarnTrigger at 2
                // s after warning; a step without ':' throws when parts[1] is read.
                AbsAITrigger trigger = parts[0].StartsWith("w") ? (AbsAITrigger)new WarnTrigger() : new TimeTrigger();
                trigger.time = float.Parse(parts[0].TrimStart('w'), System.Globalization.CultureInfo.InvariantCulture);
                trigger.actionName = parts[1];
                triggers.Add(trigger);
            }
        }

        /// <summary>
        /// 下一个未执行的动作, 时机未到时为null.
        /// </summary>
        public AbsAITrigger NextTrigger()
        {
            foreach (AbsAITrigger trigger in triggers)
            {
                if (!trigger.triggered)
                {
                    // Strictly ordered: only the first untriggered step is checked, so a later
                    // step that is ready still waits behind an earlier one that is not.
                    return trigger.IsReady(this) ? trigger : null;
                }
            }
            return null;
        }

        public bool IsAllTriggered()
        {
            // True for an empty list, as before CalcAI has run.
            return triggers.TrueForAll(t => t.triggered);
        }
    }
}
