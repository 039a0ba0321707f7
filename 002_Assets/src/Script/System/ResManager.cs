/*
 * Instantiates assets either from Resources, synchronously or through LoadAsync, or from
 * AssetBundle files in the download folder. Loaded bundles are cached in sBundles by name and are
 * not unloaded here, so later requests for the same bundle skip the file read. Async work runs as
 * coroutines on the Handler singleton.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Cs;
using Jalrinor.Net;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Jalrinor.Res
{
	/// <summary>
	/// 资源实例化: Resources路径, 或 "r://包名.资源名" 取自下载目录中的AssetBundle.
	/// </summary>
	public class ResManager
	{
		private static readonly Dictionary<string, AssetBundle> sBundles = new Dictionary<string, AssetBundle>();

		public static Object Instantiate(string path)
		{
			return Object.Instantiate(UnityEngine.Resources.Load(path));
		}

		public static T Instantiate<T>(string path) where T : Object
		{
			return (T)Object.Instantiate(UnityEngine.Resources.Load(path, typeof(T)));
		}

		public static T InstantiateComponent<T>(string path) where T : Component
		{
			return Instantiate<GameObject>(path).GetComponent<T>();
		}

		public static T InstantiateComponent<T>(GameObject original) where T : Component
		{
			return ((GameObject)Object.Instantiate(original)).GetComponent<T>();
		}

		public static void InstantiateAsync<T>(string path, Action<T> done) where T : Object
		{
			SingletonScript<Handler>.Instance.StartCoroutine(InstantiateC(path, done));
		}

		private static IEnumerator InstantiateC<T>(string path, Action<T> done) where T : Object
		{
			ResourceRequest request = UnityEngine.Resources.LoadAsync(path, typeof(T));
			yield return request;
			T instance = (T)Object.Instantiate(request.asset);
			if (done != null)
			{
				done(instance);
			}
		}

		/// <summary>
		/// url: "r://包名.资源名"; 回调实例的Transform.
		/// </summary>
		public static void InstantiateAsync(string url, Action<Object> done)
		{
			SingletonScript<Handler>.Instance.StartCoroutine(InstantiateBundleC(url, done));
		}

		private static IEnumerator InstantiateBundleC(string url, Action<Object> done)
		{
			string name = url.Substring("r://".Length);
			string bundleName = name.Substring(0, name.IndexOf('.'));
			AssetBundle bundle;
			if (!sBundles.TryGetValue(bundleName, out bundle))
			{
				WWW www = new WWW("file://" + DownloadManager.DIR + bundleName + AssetBundleLoader.EXT);
				yield return www;
				// On a load error the callback is not called.
				if (www.error != null)
				{
					Dev.Log.E(url + ": " + www.error);
					www.Dispose();
					yield break;
				}
				// Checked again because another coroutine may have cached the same bundle during
				// the yield; the cached bundle is kept.
				if (!sBundles.TryGetValue(bundleName, out bundle))
				{
					bundle = sBundles[bundleName] = www.assetBundle;
				}
				www.Dispose();
			}
			GameObject instance = (GameObject)Object.Instantiate(bundle.LoadAsset<GameObject>(name.Substring(bundleName.Length + 1)));
			if (done != null)
			{
				// The callback receives the instance's Transform, not the GameObject.
				done(instance.transform);
			}
		}
	}
}

namespace Yx.Res
{
	public class ResManager : Jalrinor.Res.ResManager
	{
	}
}
