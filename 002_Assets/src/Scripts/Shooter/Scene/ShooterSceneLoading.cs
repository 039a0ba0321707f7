/*
 * Loads the next scene, first making sure the shooter data has been generated once for the whole
 * process. On first entry, Awake prepares the game context and generates the data on a worker
 * thread. Its completion callback prepares the data, sets the static flag and only then calls
 * Load, so the level load never starts before the data exists. Later entries go straight to Load.
 */
using UnityEngine;
using Jalrinor.Datas.Sqlites.YxSqlite;
using Jalrinor.Cs;
using Jalrinor.Events;
using Jalrinor.UI;
using Jalrinor.Tasks;
using Jalrinor.Utils;
using YTuple64;
using Jalrinor.Misc.AdUnionEx;

public class ShooterSceneLoading : SceneLoading 
{
	public GameObject normalLoading;
	public GameObject firstLoading;
	public override void Awake()
	{
		if(!ShooterData.sPrepared)
		{
			Singleton<GameContext>.Instance.Prepare();

			// The returned string is discarded; the call is made here, before the worker thread
			// starts.
			YxSqliteHelper.GetConnectionString("Workaround for thread");
			
			SingletonScript<ThreadHandler>.Instance.Run(() =>{
				ShooterData.WorkaroundNewGenerator().Generate(ShooterData.Instance,null);
				return 0;
			},(result) =>{
				ShooterData.Instance.Prepare();
				ShooterData.sPrepared = true;
				Load();
			});
		}
		else
		{
			Load();
		}
	}
	
	private void Start()
	{
		SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_vehicle");
		SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_uav");
		SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_heart");
		SingletonScript<ShooterSoundManager>.Instance.StopMusic("m_startmenu2");
	}	
	
	private void Load()
	{
		if(!LoadingHandled())
		{
			Jalrinor.Scenes.SceneManager sceneManager = Jalrinor.Scenes.SceneManager.Instance;
			// An empty or null target name falls back to defaultLoading.
			if(string.IsNullOrEmpty(sceneManager.targetLevelName))
			{
				sceneManager.LoadLevelAsync(defaultLoading,this,this);
			}
			else
			{
				sceneManager.LoadLevelAsync(sceneManager.targetLevelName,this,this);
			}
		}
	}
	
}
