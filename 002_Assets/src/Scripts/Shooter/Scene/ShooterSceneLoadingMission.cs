/*
 * Drives the mission loading screen: it shows the mission's task names, loads the target level,
 * then waits for the player to tap before fading the screen out and destroying itself. Start
 * resets the labels and begins the load, swapping in lighter levels on low-end systems. When the
 * LoadPlaying event arrives, OnLoadPlaying waits two seconds, sets done and shows the tap prompt.
 * The click handler needs done, so it can only act after that delay. The event subscription made
 * in Awake is removed in OnDestroy.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Cs;
using Jalrinor.Events;
using Jalrinor.Scenes;
using Jalrinor.Tasks;
using Jalrinor.UI;
using Jalrinor.Utils;
using Jalrinor.Attributes;
using Jalrinor.Misc.AdUnionEx;
using YTuple64;

public class ShooterSceneLoadingMission : SceneLoading 
{
	public List<UILabel> taskDescriptions;

	public UILabel tapToStart;
	public UILabel loadingTips;
	public UILabel operation;
	public UISprite loadingProgress;
	public UISprite loadingProgress1;
	public TweenAlpha tweenBlack;
	public TweenAlpha tweenAlpha;

	public GameObject bgLayer;

	public UITweener moveTweener;
	private bool first = true;

	private MissionInfo missionInfo;
	private List<TaskInfo> taskInfos;
	private bool done;
	
	public override void Awake()
	{
		Jalrinor.Events.EventManager.Instance.Register<LoadPlaying>(OnLoadPlaying);

		Resources.UnloadUnusedAssets();

		GL.Clear(true,true,Color.black);

		if( operation != null)
		{
			operation.text = "We recommend you hold the device as shown";
		}
	}
	
	/// <summary>
	/// One of these effects is picked at random when the tap prompt appears.
	/// </summary>
	private static string[] sSounds = {
		"fx_go","fx_getiton","fx_move"
	};
	
	public virtual void Start()
	{
		// This runs before Load, so on low-end systems an empty target name falls back to this
		// lighter level.
		if(!SysInfoManager.IsSysLevelHigh)
		{
			defaultLoading = "Terrain_City_2-City_1";
		}
		Reset();

		Load();
	}
	
	public virtual void OnDestroy()
	{
		Jalrinor.Events.EventManager.Instance.Unregister<LoadPlaying>(OnLoadPlaying);
	}
	
	public void Reset()
	{
		Singleton<GameContext>.Instance.OgReset();
		missionInfo = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying").missionInfo;
		taskInfos = ShooterData.Instance.GetMissionTaskInfos(missionInfo);
		if(taskInfos != null)
		{
			// Indexes taskDescriptions by task position, so the list must hold at least as many
			// entries as taskInfos; null entries are skipped.
			for(int i = 0; i < taskInfos.Count; i++)
			{
				if(taskDescriptions[i] != null)
				{
					taskDescriptions[i].text = taskInfos[i].name;
				}
			}
		}
		tapToStart.enabled = false;
		UIEventListener.Get(bgLayer).onClick += OnClick;
	}
	
	private void OnLoadPlaying(LoadPlaying loadPlaying)
	{
		// Runs after a two-second delay, and only then does done allow the click handler to start
		// the game.
		SingletonScript<Handler>.Instance.HandleDelay(message =>{
			done = true;
			tapToStart.enabled = true;
			if(loadingTips != null)
			{
				loadingTips.enabled = false;
			}
			loadingProgress.enabled = false;
			loadingProgress1.enabled = false;
			SingletonScript<ShooterSoundManager>.Instance.StopMusic("m_startmenu");
			// Range(0, 2.99) cast to int gives 0, 1 or 2, so each of the three sounds can be
			// chosen; for example 2.5 becomes index 2.
			SingletonScript<ShooterSoundManager>.Instance.PlayEffect(sSounds[(int)UnityEngine.Random.Range(0f,sSounds.Length - 0.01f)],false);
		},2f);
	}
	
	private void Load()
	{
		if(!LoadingHandled())
		{
			Jalrinor.Scenes.SceneManager sceneManager = Jalrinor.Scenes.SceneManager.Instance;

			// On low-end systems, each listed heavy level is replaced by one of four lighter
			// levels, for example "Terrain_Desert_1-Desert_2" becomes "Terrain_Cargo_2-Cargo_1".
			// Names not listed are kept.
			if(!SysInfoManager.IsSysLevelHigh)
			{
				switch(sceneManager.targetLevelName)
				{
				case "Terrain_Cargo_2-Cargo_2":
				case "Terrain_Desert_1-Desert_1":
				case "Terrain_Desert_1-Desert_2":
					sceneManager.targetLevelName = "Terrain_Cargo_2-Cargo_1";
					break;
				case "Terrain_Cargo_1-Cargo_4":
				case "Terrain_Desert_2-Desert_3":
				case "Terrain_Desert_2-Desert_4":
					sceneManager.targetLevelName = "Terrain_Cargo_1-Cargo_3";
					break;
				case "Terrain_City_2-City_2":
				case "Terrain_Station_1-Station_1":
				case "Terrain_Station_1-Station_2":
					sceneManager.targetLevelName = "Terrain_City_2-City_1";
					break;
				case "Terrain_City_1-City_4":
				case "Terrain_Station_2-Station_3":
				case "Terrain_Station_2-Station_4":
					sceneManager.targetLevelName = "Terrain_City_1-City_3";
					break;
				}
			}

			if(string.IsNullOrEmpty(sceneManager.targetLevelName))
			{
				sceneManager.LoadLevelAsync(defaultLoading,this,this);
			}
			else
			{
				// A non-empty bundle name means the level ships in an asset bundle, which has to
				// be loaded before the level can be loaded by name.
				string pkgName = AssetBundleLoader.Instance.GetAssetBundleNameWithExt(sceneManager.targetLevelName);
				if(!string.IsNullOrEmpty(pkgName))
				{
					StartCoroutine(LoadC(pkgName));
				}
				else
				{
					sceneManager.LoadLevelAsync(sceneManager.targetLevelName,this,this);
				}
			}

			Platform.HideFeatureview();
		}
	}
	
	private IEnumerator LoadC(string pkgName)
	{
		// The bundle is read from the download directory as a local file URL.
		string path = "file://" + Jalrinor.Net.DownloadManager.DIR + pkgName;
		WWW www = new WWW(path);
		yield return www;
		// Reading assetBundle loads the downloaded bundle, so its scene is available when
		// LoadLevelAsync runs next.
		AssetBundle assetBundle = www.assetBundle;
		Jalrinor.Scenes.SceneManager.Instance.LoadLevelAsync(Jalrinor.Scenes.SceneManager.Instance.targetLevelName,this,this);
		yield return null;
	}

	public override void OnStopLoading ()
	{
		base.OnStopLoading ();
	}
	
	private void OnClick(GameObject go)
	{
		// Acts only once, only after OnLoadPlaying has set done, and not while
		// ShooterLoadingMission is still the loaded level; first and done are cleared right away
		// so that repeated taps do nothing.
		if(!Application.loadedLevelName.Equals("ShooterLoadingMission") && first && done)
		{
			done = false;
			first = false;
			GameManager.Post(GameEvent.GameEventType.GameInit);
			GameManager.Post(GameEvent.GameEventType.GameStart);
			tweenBlack.from = 0;
			tweenBlack.to = 1;
			tweenBlack.duration = 0.5f;
			
			tweenAlpha.from = 1;
			tweenAlpha.to = 0;
			tweenAlpha.duration = 1;
			
			// The fade runs in two steps: the black overlay fades in over 0.5 s, then every child
			// of tweenAlpha except itself is hidden and tweenAlpha fades from 1 to 0 over 1 s. The
			// final argument registers each callback as one-shot.
			EventDelegate.Add(tweenBlack.onFinished,()=>{
				foreach(Transform t in tweenAlpha.GetComponentsInChildren<Transform>())
				{
					if(t != tweenAlpha.transform)
					{
						t.gameObject.SetActiveRecursively(false);
					}
				}
				
				tweenAlpha.ResetToBeginning();
				tweenAlpha.enabled = true;
			},true);
			
			EventDelegate.Add(tweenAlpha.onFinished,()=>{
				// When the second fade ends, the loading screen removes itself.
				GameObject.Destroy(this.gameObject);
			},true);
			
			tweenBlack.ResetToBeginning();
			tweenBlack.enabled = true;
		}
	}
}
