// Stand-in for Unity's player loop, Time, Input, Debug, Random, PlayerPrefs and the editor
// attributes. PlayerLoop.RunFrame is this stand-in's own frame entry (not a Unity API): host/ and
// the tests call it to run one frame with a given delta time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static partial class PlayerLoop
    {
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly List<KeyValuePair<float, Action>> delayed = new List<KeyValuePair<float, Action>>();
        private static readonly List<Action> mainThreadQueue = new List<Action>();

        internal static void Register(MonoBehaviour mb) { behaviours.Add(mb); }
        internal static void Delay(float seconds, Action action) { delayed.Add(new KeyValuePair<float, Action>(Time.time + seconds, action)); }

        /// <summary>Queues an action to run on the frame loop's thread at the start of the next frame (thread-safe).</summary>
        public static void Post(Action action) { lock (mainThreadQueue) mainThreadQueue.Add(action); }

        /// <summary>Runs one frame: Start, Update, coroutines, LateUpdate, end-of-frame coroutines, destroys.</summary>
        public static void RunFrame(float deltaTime)
        {
            Time.Advance(deltaTime);
            Action[] posted;
            lock (mainThreadQueue) { posted = mainThreadQueue.ToArray(); mainThreadQueue.Clear(); }
            foreach (Action a in posted) Safe(a);
            foreach (KeyValuePair<float, Action> d in delayed.Where(d => d.Key <= Time.time).ToList())
            {
                delayed.Remove(d);
                Safe(d.Value);
            }
            behaviours.RemoveAll(b => b.destroyed);
            MonoBehaviour[] live = behaviours.ToArray();
            foreach (MonoBehaviour mb in live) mb.RunStart();
            // No FixedUpdate pass runs and fixedDeltaTime is never read, whereas Unity calls
            // FixedUpdate zero or more times each frame, at the fixed step, before Update.
            foreach (MonoBehaviour mb in live) if (mb.Started && mb.ShouldUpdate) mb.Call("Update");
            StepCoroutines(false);
            foreach (MonoBehaviour mb in live) if (mb.Started && mb.ShouldUpdate) mb.Call("LateUpdate");
            StepCoroutines(true);
            FlushDestroyed();
            Input.EndFrame();
        }

        /// <summary>Runs frames of deltaTime until the given seconds of unscaled time have passed.</summary>
        public static void Run(float seconds, float deltaTime = 1f / 30f)
        {
            for (float t = 0; t < seconds - 1e-6f; t += deltaTime) RunFrame(deltaTime);
        }

        internal static void FlushDestroyed()
        {
            Object[] queue = destroyQueue.ToArray();
            destroyQueue.Clear();
            foreach (Object o in queue) if (o) o.DestroyNow();
        }

        private static void StepCoroutines(bool endOfFrame)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                foreach (Coroutine c in mb.coroutines.ToArray())
                    if (c.Ready(endOfFrame)) c.Step();
        }

        private static void Safe(Action a)
        {
            try { a(); } catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>Ends every object, asset placeholder, queued call and timer: a fresh, empty scene (tests call it between cases).</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray()) if (go && go.transform.parent == null) go.DestroyNow();
            GameObject.all.Clear();
            Resources.Clear();
            behaviours.Clear();
            destroyQueue.Clear();
            delayed.Clear();
            lock (mainThreadQueue) mainThreadQueue.Clear();
            Time.timeScale = 1f;
            Input.Clear();
        }
    }

    public static partial class Time
    {
        // Kept in double as Unity keeps them, so long runs do not drift.
        private static double timeD, unscaledTimeD, realtimeD;
        public static float time { get { return (float)timeD; } }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get { return (float)unscaledTimeD; } }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get { return (float)realtimeD; } }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        internal static float levelLoadTime;
        /// <summary>
        /// Returns this frame's raw deltaTime, while Unity's smoothDeltaTime is smoothed over
        /// recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.333f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTimeD += dt;
            // Real time grows by the given delta here, not by the wall clock as in Unity.
            realtimeD += dt;
            // The delta is not clamped to maximumDeltaTime as in Unity: a 1-second frame at
            // timeScale 1 gives deltaTime 1 here and 0.333 in Unity.
            deltaTime = dt * timeScale;
            timeD += deltaTime;
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Menu = 319, Mouse0 = 323, Mouse1, Mouse2
    }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public partial struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public float deltaTime;
        public int tapCount;
        public TouchPhase phase;
    }

    public static partial class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> releaseNext = new HashSet<KeyCode>();
        private static readonly List<Touch> touches = new List<Touch>();

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetKey(string key) { return GetKey(Parse(key)); }
        public static bool GetKeyDown(string key) { return GetKeyDown(Parse(key)); }
        public static bool GetKeyUp(string key) { return GetKeyUp(Parse(key)); }
        public static bool GetMouseButton(int b) { return GetKey(KeyCode.Mouse0 + b); }
        public static bool GetMouseButtonDown(int b) { return GetKeyDown(KeyCode.Mouse0 + b); }
        public static bool GetMouseButtonUp(int b) { return GetKeyUp(KeyCode.Mouse0 + b); }
        public static bool anyKeyDown { get { return down.Count > 0; } }
        public static bool anyKey { get { return held.Count > 0; } }
        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }
        public static bool multiTouchEnabled { get; set; }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        /// <summary>
        /// Always returns 0, unlike Unity, which reads the axes set up in its Input Manager and
        /// throws for an unknown axis name.
        /// </summary>
        public static float GetAxis(string axis) { return 0f; }
        private static KeyCode Parse(string key)
        {
            // Names are read as KeyCode member names, ignoring case, so "space" and "a" work, but
            // Unity key names such as "up" or "left shift" throw here.
            return key.Length == 1 && char.IsDigit(key[0]) ? KeyCode.Alpha0 + (key[0] - '0') : (KeyCode)Enum.Parse(typeof(KeyCode), key, true);
        }

        // The stand-in's own feed (not Unity API): the host and tests press keys and touches.
        /// <summary>Presses a key for the next frame: down in that frame, up in the one after.</summary>
        public static void PressKey(KeyCode key) { KeyDown(key); releaseNext.Add(key); }
        public static void KeyDown(KeyCode key) { if (held.Add(key)) down.Add(key); }
        public static void KeyUp(KeyCode key) { if (held.Remove(key)) up.Add(key); }
        public static void SetTouches(params Touch[] current) { touches.Clear(); touches.AddRange(current); }
        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            foreach (KeyCode k in releaseNext.Where(k => held.Contains(k)).ToList()) { held.Remove(k); up.Add(k); }
            releaseNext.Clear();
        }
        internal static void Clear() { held.Clear(); down.Clear(); up.Clear(); releaseNext.Clear(); touches.Clear(); }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static partial class Debug
    {
        /// <summary>Every line logged goes to standard output and to this event.</summary>
        public static event Action<string, LogType> onLog;
        /// <summary>The stand-in's own switch (not Unity API): prefix each line with the game time.</summary>
        public static bool timestamps;
        public static bool isDebugBuild { get { return true; } }
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogException(Exception e) { Write(LogType.Exception, e); }
        /// <summary>
        /// These draw nothing and Break does not pause, unlike the Unity Editor, where the lines
        /// show in the Scene view and Break pauses play.
        /// </summary>
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c, float duration) { }
        public static void DrawRay(Vector3 a, Vector3 d) { }
        public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
        public static void Break() { }
        private static void Write(LogType type, object message)
        {
            string text = (type == LogType.Log ? "" : type + ": ") + (message == null ? "Null" : message.ToString());
            if (timestamps) text = string.Format("[{0,7:F2}] {1}", Time.time, text);
            Console.WriteLine(text);
            if (onLog != null) onLog(text, type);
        }
    }

    public static partial class Random
    {
        private static System.Random rng = new System.Random();
        public static int seed { set { rng = new System.Random(value); } }
        public static void InitState(int s) { seed = s; }
        public static float value { get { return (float)rng.NextDouble(); } }
        /// <summary>
        /// The result stays below max because NextDouble never reaches 1, while Unity's float Range
        /// can return max itself.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        public static Vector3 insideUnitSphere { get { return onUnitSphere * (float)Math.Pow(value, 1.0 / 3); } }
        public static Vector3 onUnitSphere
        {
            get
            {
                float z = Range(-1f, 1f), a = Range(0f, 2 * Mathf.PI), r = Mathf.Sqrt(1 - z * z);
                return new Vector3(r * Mathf.Cos(a), r * Mathf.Sin(a), z);
            }
        }
        public static Vector2 insideUnitCircle { get { float a = Range(0f, 2 * Mathf.PI), r = Mathf.Sqrt(value); return new Vector2(r * Mathf.Cos(a), r * Mathf.Sin(a)); } }
        public static Quaternion rotation { get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); } }
    }

    /// <summary>PlayerPrefs kept in a file under Application.persistentDataPath (the UNITY_DATA_PATH setting).</summary>
    public static partial class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string loadedFrom;
        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }
        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    values = new Dictionary<string, string>();
                    loadedFrom = FilePath;
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                        }
                }
                return values;
            }
        }
        private static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
        private static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }
        private static string Get(string key) { string v; return Values.TryGetValue(key, out v) ? v : null; }
        /// <summary>
        /// Each Set rewrites the whole file at once, while Unity keeps changes in memory until Save
        /// is called or the application quits.
        /// </summary>
        private static void Set(string key, string value) { Values[key] = value; Save(); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        /// <summary>
        /// Values are stored as text, so GetInt parses a key set by SetString ("5" gives 5), while
        /// Unity gives the default for a key stored as another type.
        /// </summary>
        public static int GetInt(string key, int defaultValue) { int v; return int.TryParse(Get(key), out v) ? v : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            float v;
            return float.TryParse(Get(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key) ?? defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)).ToArray());
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class MultilineAttribute : Attribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
    /// <summary>
    /// The types are ignored, so AddComponent adds no required components, unlike Unity, which adds
    /// any that are missing.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } public RequireComponent(Type a, Type b) { } }
    [AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string name) { } }
    [AttributeUsage(AttributeTargets.Method)] public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}
