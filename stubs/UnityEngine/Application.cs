// Stand-in for UnityEngine.Application. There are no scene files: loading a level ends the objects
// not kept by DontDestroyOnLoad and sets loadedLevelName; what the scene holds is built by the host
// or a test. persistentDataPath is the folder the UNITY_DATA_PATH setting names (default ./UserData).
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor = 7, IPhonePlayer, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static partial class Application
    {
        public static string loadedLevelName { get; private set; } = "";
        /// <summary>
        /// Counts loads here, since each LoadLevel adds one; in Unity it is the build index of the
        /// loaded level.
        /// </summary>
        public static int loadedLevel { get; private set; }
        public static bool isLoadingLevel { get; private set; }
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static string version { get { return "1.0"; } }
        /// <summary>
        /// Always Android here, whatever the host runs on; Unity reports the platform actually
        /// running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static string persistentDataPath
        {
            get { return Path.GetFullPath(Environment.GetEnvironmentVariable("UNITY_DATA_PATH") ?? "UserData"); }
        }
        public static string temporaryCachePath { get { return Path.Combine(persistentDataPath, "cache"); } }
        public static string dataPath { get { return persistentDataPath; } }
        public static string streamingAssetsPath { get { return Path.Combine(persistentDataPath, "StreamingAssets"); } }
        /// <summary>Raised after a level is loaded (the stand-in's own hook for the host: it builds what the scene holds).</summary>
        public static event Action<string> levelLoaded;
        public static event Action quitting;

        public static void LoadLevel(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                Debug.LogError("Scene '' couldn't be loaded: it is not in the build.");
                return;
            }
            foreach (GameObject go in GameObject.all.ToArray())
                if (go && go.transform.parent == null && !go.keepOnLoad) go.DestroyNow();
            loadedLevelName = name;
            loadedLevel++;
            Time.levelLoadTime = Time.time;
            Debug.Log("[Application] level loaded: " + name);
            if (levelLoaded != null) levelLoaded(name);
        }
        public static void LoadLevel(int index) { LoadLevel(index.ToString()); }
        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            if (string.IsNullOrEmpty(name))
            {
                LoadLevel(name);
                return null;
            }
            isLoadingLevel = true;
            PlayerLoop.Post(() =>
            {
                op.progress = 0.9f;
                PlayerLoop.Post(() =>
                {
                    LoadLevel(name);
                    isLoadingLevel = false;
                    op.progress = 1f;
                    op.isDone = true;
                });
            });
            return op;
        }
        /// <summary>
        /// Only logs and raises quitting here; a Unity player itself shuts down.
        /// </summary>
        public static void Quit() { Debug.Log("[Application] quit"); if (quitting != null) quitting(); }
        public static void OpenURL(string url) { Debug.Log("[Application] open " + url); }
        /// <summary>
        /// Writes no file here, unlike Unity, which saves the screenshot as a PNG.
        /// </summary>
        public static void CaptureScreenshot(string file) { }
    }
}
