/*
 * Plays sounds by name through lazily created child AudioSources, one per name, each loaded from
 * Resources at "Sounds/<name>". Every play call registers the source in the effect or music list,
 * so the StopAll methods can stop a whole group. The manager survives scene loads and adds an
 * AudioListener to itself if none is present.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Yx.Sounds
{
	/// <summary>
	/// 音效与音乐按音频名播放: 每个名字一个子物体AudioSource, 音频取自Resources的"Sounds/名字".
	/// 管理器跨场景保留, 带场景唯一的AudioListener.
	/// </summary>
	public abstract class AbsSoundManager<T> : Jalrinor.Cs.SingletonScript<T> where T : AbsSoundManager<T>
	{
		private readonly Dictionary<string, AudioSource> sources = new Dictionary<string, AudioSource>();
		private readonly List<AudioSource> effects = new List<AudioSource>();
		private readonly List<AudioSource> musics = new List<AudioSource>();

		public override void Awake()
		{
			base.Awake();
			DontDestroyOnLoad(gameObject);
			if (GetComponent<AudioListener>() == null)
			{
				gameObject.AddComponent<AudioListener>();
			}
		}

		private AudioSource GetSource(string name)
		{
			AudioSource source;
			// A cached source whose GameObject was destroyed compares equal to null in Unity, so
			// it is rebuilt.
			if (!sources.TryGetValue(name, out source) || source == null)
			{
				GameObject go = new GameObject(name);
				go.transform.parent = transform;
				source = go.AddComponent<AudioSource>();
				// Resources.Load returns null for a missing file, which leaves the source without
				// a clip.
				source.clip = Resources.Load<AudioClip>("Sounds/" + name);
				sources[name] = source;
			}
			return source;
		}

		public void Loop(string name)
		{
			GetSource(name).loop = true;
		}

		public void WarmUp(string name)
		{
			// Creating the source early moves the clip load out of the first play.
			GetSource(name);
		}

		public void PlayEffect(string name, bool restart = false)
		{
			PlayEffect(GetSource(name), restart);
		}

		public void PlayEffect(string name, Vector3 position)
		{
			PlayEffect(GetSource(name), position);
		}

		public void StopEffect(string name)
		{
			GetSource(name).Stop();
		}

		public void PlayMusic(string name)
		{
			PlayMusic(GetSource(name));
		}

		public void StopMusic(string name)
		{
			GetSource(name).Stop();
		}

		public virtual void PlayEffect(AudioSource audioSource, bool restart = false)
		{
			Play(effects, audioSource, restart);
		}

		public virtual void PlayEffect(AudioSource audioSource, Vector3 position)
		{
			audioSource.transform.position = position;
			// Positional effects always restart, so rapid calls replay from the start.
			Play(effects, audioSource, true);
		}

		public virtual void PlayMusic(AudioSource audioSource)
		{
			// Music never restarts if it is already playing.
			Play(musics, audioSource, false);
		}

		public void StopAllEffect()
		{
			foreach (AudioSource source in effects)
			{
				source.Stop();
			}
		}

		public void StopAllMusic()
		{
			foreach (AudioSource source in musics)
			{
				source.Stop();
			}
		}

		private static void Play(List<AudioSource> group, AudioSource source, bool restart)
		{
			// Without restart, a playing source continues; a source is added to each list at most
			// once.
			if (restart || !source.isPlaying)
			{
				source.Play();
			}
			if (!group.Contains(source))
			{
				group.Add(source);
			}
		}
	}
}
