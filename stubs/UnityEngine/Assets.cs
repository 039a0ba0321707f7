// Stand-in for Unity's assets and audio: Resources.Load/LoadAsync/UnloadUnusedAssets, AudioClip,
// AudioSource, AudioListener, WWW, AssetBundle and StaticBatchingUtility. No asset files exist: a load
// gives a blank placeholder of the asked type named after the path (a GameObject is a template kept
// out of the scene under an inactive holder; hosts and tests may add components to it), the same one
// for every load of that path (a component load gives that template's component). WWW transfers for real (file:// and http:// through System.Net, on a
// worker thread). An AudioSource plays nothing: Play and Stop are logged ("[Audio] play NAME").
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public static partial class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        private static GameObject holder;

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            bool prefab = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            string key = (prefab ? "" : type.FullName) + ":" + path;
            Object asset;
            if (!loaded.TryGetValue(key, out asset)) loaded[key] = asset = Placeholder(path.Substring(path.LastIndexOf('/') + 1), prefab ? typeof(GameObject) : type);
            if (!typeof(Component).IsAssignableFrom(type)) return asset;
            return ((GameObject)asset).GetComponent(type) ?? (type.IsAbstract ? null : ((GameObject)asset).AddComponent(type));
        }
        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest request = new ResourceRequest();
            PlayerLoop.Post(() => { request.asset = Load(path, type); request.progress = 1f; request.isDone = true; });
            return request;
        }
        /// <summary>Forgets every placeholder (PlayerLoop.Reset: the next test starts from no assets).</summary>
        internal static void Clear()
        {
            loaded.Clear();
            if (holder != null) holder.DestroyNow();
            holder = null;
        }

        /// <summary>Placeholders hold nothing to free: completes at once.</summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }

        internal static Object Placeholder(string name, Type type)
        {
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract && type != typeof(Object) && type != typeof(Component)) return null;
                if (holder == null)
                {
                    holder = new GameObject("Resources");
                    GameObject.all.Remove(holder);
                    holder.SetActive(false);
                }
                GameObject template = new GameObject(name);
                GameObject.all.Remove(template);
                template.transform.SetParent(holder.transform, false);
                if (!typeof(Component).IsAssignableFrom(type)) return template;
                return template.GetComponent(type) ?? template.AddComponent(type);
            }
            if (type.IsAbstract) return null;
            Object asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
    }

    public partial class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public static partial class StaticBatchingUtility
    {
        /// <summary>Nothing is drawn: combining marks the hierarchy static.</summary>
        public static void Combine(GameObject root)
        {
            foreach (Transform t in root.transform.SelfAndDescendants()) t.gameObject.isStatic = true;
        }
    }

    public sealed partial class AudioClip : Object
    {
        public float length { get; internal set; }
    }
    public sealed partial class AudioListener : Behaviour { }

    public sealed partial class AudioSource : Behaviour
    {
        private bool playing;
        private float startTime;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1f;
        /// <summary>A looping source plays until stopped; a clip plays for its length (placeholders: 0 s).</summary>
        public bool isPlaying
        {
            get { return playing && (loop || Time.realtimeSinceStartup - startTime < (clip == null ? 0f : clip.length)); }
        }
        public void Play()
        {
            playing = true;
            startTime = Time.realtimeSinceStartup;
            Debug.Log("[Audio] play " + (clip == null ? name : clip.name) + (mute ? " (muted)" : ""));
        }
        public void Stop()
        {
            playing = false;
            Debug.Log("[Audio] stop " + (clip == null ? name : clip.name));
        }
    }

    /// <summary>A transfer from a file:// or http:// URL, on a worker thread; a coroutine may yield it.</summary>
    public partial class WWW : CustomYieldInstruction, IDisposable
    {
        private volatile bool done;
        private long received, total = -1;
        private byte[] data;
        private string failure;
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>();

        public string url { get; private set; }
        /// <summary>The response headers so far, keys in upper case.</summary>
        public Dictionary<string, string> responseHeaders { get { lock (headers) return new Dictionary<string, string>(headers); } }

        public WWW(string url)
        {
            this.url = url;
            new Thread(Transfer) { IsBackground = true }.Start();
        }

        private void Transfer()
        {
            try
            {
                using (WebResponse response = WebRequest.Create(url).GetResponse())
                using (Stream stream = response.GetResponseStream())
                {
                    lock (headers)
                        foreach (string key in response.Headers.AllKeys) headers[key.ToUpperInvariant()] = response.Headers[key];
                    Interlocked.Exchange(ref total, response.ContentLength);
                    MemoryStream memory = new MemoryStream();
                    byte[] buffer = new byte[16384];
                    int n;
                    while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        memory.Write(buffer, 0, n);
                        Interlocked.Add(ref received, n);
                    }
                    data = memory.ToArray();
                }
            }
            catch (WebException e)
            {
                HttpWebResponse http = e.Response as HttpWebResponse;
                failure = http != null ? (int)http.StatusCode + " " + http.StatusDescription : e.Message;
            }
            catch (Exception e) { failure = e.Message; }
            done = true;
        }

        public bool isDone { get { return done; } }
        public override bool keepWaiting { get { return !done; } }
        public int bytesDownloaded { get { return (int)Interlocked.Read(ref received); } }
        public float progress
        {
            get
            {
                long size = Interlocked.Read(ref total);
                return done ? 1f : size > 0 ? (float)Interlocked.Read(ref received) / size : 0f;
            }
        }
        public string error { get { return done ? failure : null; } }
        public byte[] bytes { get { return done && data != null ? data : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        /// <summary>The bundle the transfer brought, named after the URL's file (no asset content is read).</summary>
        public AssetBundle assetBundle
        {
            get { return done && data != null ? new AssetBundle { name = Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath) } : null; }
        }
        public void Dispose() { }
    }

    public sealed partial class AssetBundle : Object
    {
        private readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public Object LoadAsset(string name, Type type)
        {
            string key = type.FullName + ":" + name;
            Object asset;
            if (!assets.TryGetValue(key, out asset)) assets[key] = asset = Resources.Placeholder(name, type);
            return asset;
        }    }
}
