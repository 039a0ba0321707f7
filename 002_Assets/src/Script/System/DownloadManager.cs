/*
 * Downloads files through WWW in coroutines run on the Handler singleton, keyed by an id the
 * caller chooses. Download registers an entry and starts DownloadC. DownloadC polls each frame,
 * raises onProgress when the byte count changes and writes the file only on a complete response.
 * It then removes the entry and raises onFinish. GetDownloader reports only entries still in that
 * table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Jalrinor.Cs;
using UnityEngine;

namespace Jalrinor.Net
{
	public enum State
	{
		Ready,
		Downloading,
		SUCCESS,
		FAILURE,
		/// <summary>
		/// 传输结束但不完整.
		/// </summary>
		DONE,
		/// <summary>
		/// Chosen when the error text starts with "403" or "404".
		/// </summary>
		Four03,
		Four04
	}

	public interface IDownloader
	{
		string Id { get; }
		State CurrentState { get; }
		long CurrentSize { get; }
		long TotalSize { get; }
	}

	/// <summary>
	/// 下载管理: 下载到DIR, 每帧发出进度, 结束时发出完成.
	/// 相对地址接在基地址URL(环境变量SHOOTER_DOWNLOAD_URL)之后.
	/// </summary>
	public class DownloadManager : Singleton<DownloadManager>
	{
		private class Downloader : IDownloader
		{
			public string Id { get; set; }
			public State CurrentState { get; set; }
			public long CurrentSize { get; set; }
			public long TotalSize { get; set; }
		}

		public static string DIR
		{
			get { return Application.persistentDataPath + "/download/"; }
		}

		public static string URL
		{
			// Without the variable, relative addresses are used as they are.
			get { return Environment.GetEnvironmentVariable("SHOOTER_DOWNLOAD_URL") ?? string.Empty; }
		}

		public event Action<IDownloader> onFinish;
		public event Action<IDownloader> onProgress;

		private readonly Dictionary<string, Downloader> downloaders = new Dictionary<string, Downloader>();

		public static bool Exists(string url)
		{
			// Checks only the default folder, using the file-name part of url.
			return File.Exists(DIR + Path.GetFileName(url));
		}

		/// <summary>
		/// 进行中的下载, 没有则为null.
		/// </summary>
		public IDownloader GetDownloader(string id)
		{
			Downloader downloader;
			downloaders.TryGetValue(id, out downloader);
			return downloader;
		}

		/// <summary>
		/// 存到dir/fileName(为空时: DIR/地址的文件名); overwrite为false时已有的文件不再下载.
		/// </summary>
		public void Download(string id, string url, string dir, string fileName, bool overwrite)
		{
			// A second call with an id that is still in progress is ignored, even if the url
			// differs.
			if (downloaders.ContainsKey(id))
			{
				return;
			}
			// A relative "a/b.unity3d" is appended to URL and saved by default as DIR +
			// "b.unity3d".
			if (!url.Contains("://"))
			{
				url = URL + url;
			}
			string path = Path.Combine(string.IsNullOrEmpty(dir) ? DIR : dir, string.IsNullOrEmpty(fileName) ? Path.GetFileName(url) : fileName);
			// TotalSize -1 means the length is not known yet.
			Downloader downloader = new Downloader { Id = id, TotalSize = -1 };
			// Stored before the coroutine starts because Unity runs a coroutine up to its first
			// yield at once. When the file already exists, the entry is removed and onFinish fires
			// inside StartCoroutine.
			downloaders[id] = downloader;
			SingletonScript<Handler>.Instance.StartCoroutine(DownloadC(downloader, url, path, overwrite));
		}

		private IEnumerator DownloadC(Downloader downloader, string url, string path, bool overwrite)
		{
			if (overwrite || !File.Exists(path))
			{
				WWW www = new WWW(url);
				downloader.CurrentState = State.Downloading;
				bool done;
				do
				{
					// isDone is read before the byte count, so the pass that sees completion also
					// records the final size.
					done = www.isDone;
					string length;
					// Content-Length is parsed once, on the first frame it is available.
					if (downloader.TotalSize < 0 && www.responseHeaders.TryGetValue("CONTENT-LENGTH", out length))
					{
						downloader.TotalSize = long.Parse(length);
					}
					if (downloader.CurrentSize != www.bytesDownloaded)
					{
						downloader.CurrentSize = www.bytesDownloaded;
						Raise(onProgress, downloader);
					}
					yield return null;
				} while (!done);

				string error = www.error;
				if (error != null)
				{
					downloader.CurrentState = error.StartsWith("404") ? State.Four04 : error.StartsWith("403") ? State.Four03 : State.FAILURE;
					Dev.Log.E("download " + url + ": " + error);
				}
				else if (downloader.TotalSize >= 0 && downloader.CurrentSize != downloader.TotalSize)
				{
					// A known length that differs from the bytes received marks an incomplete
					// transfer, and no file is written.
					downloader.CurrentState = State.DONE;
				}
				else
				{
					// The target folder is created if it is missing.
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					File.WriteAllBytes(path, www.bytes);
					downloader.CurrentState = State.SUCCESS;
				}
			}
			else
			{
				// With overwrite false, an existing file counts as success without any request or
				// progress event.
				downloader.CurrentState = State.SUCCESS;
			}
			// Removed before onFinish, so a handler can start a new download with the same id.
			downloaders.Remove(downloader.Id);
			Raise(onFinish, downloader);
		}

		private static void Raise(Action<IDownloader> e, IDownloader downloader)
		{
			if (e != null)
			{
				e(downloader);
			}
		}
	}
}
