using System.Collections;
using Yx.Res;
using UnityEngine;
using Yx.Events;

public class LoadPlaying : MonoBehaviour 
{
    public string sceneStatic;
    public string sceneDynamic;
    public string sceneBlindage;
    public string sceneTerrain;

    public string packageName;

    private void Awake()
    {
        StartCoroutine(Loading());
    }

    IEnumerator Loading()
    {
        if (!string.IsNullOrEmpty(packageName))
        {
            // Keys use only the last segment of each path, in the same form LoadByStep uses.
            string[] s_static = sceneStatic.Split('/');
            string[] s_dynamic = sceneDynamic.Split('/');
            string[] s_blindage = sceneBlindage.Split('/');
            string[] s_terrain = sceneTerrain.Split('/');

            if(s_static.Length>0)
                ResManager.InstantiateAsync("r://" + AssetBundleLoader.Instance.GetAssetBundleName(s_static[s_static.Length - 1]) + "." + s_static[s_static.Length - 1], null);
            if (s_dynamic.Length > 0)
                ResManager.InstantiateAsync("r://" + AssetBundleLoader.Instance.GetAssetBundleName(s_dynamic[s_dynamic.Length - 1]) + "." + s_dynamic[s_dynamic.Length - 1],
                    null);
            if (s_blindage.Length > 0)
                ResManager.InstantiateAsync("r://" + AssetBundleLoader.Instance.GetAssetBundleName(s_blindage[s_blindage.Length - 1]) + "." + s_blindage[s_blindage.Length - 1],
                    null);
            // Only the terrain load continues the chain. The other three requests carry no
            // callback, so managers may start before they finish.
            if (s_terrain.Length > 0)
                ResManager.InstantiateAsync("r://" + AssetBundleLoader.Instance.GetAssetBundleName(s_terrain[s_terrain.Length - 1]) + "." + s_terrain[s_terrain.Length - 1],
                    (obj) =>
                    {
                        StartCoroutine(LoadingManagers());
                    });

            yield break;
        }

        if (!string.IsNullOrEmpty(sceneStatic))
        {
            ResManager.Instantiate<GameObject>(sceneStatic);
        }
        yield return null;
        // Dynamic scenery and blindage are loaded only on high-end devices. Static and terrain
        // always load.
        if (!string.IsNullOrEmpty(sceneDynamic)&&SysInfoManager.IsSysLevelHigh)
        {
            ResManager.Instantiate<GameObject>(sceneDynamic);
        }
        yield return null;
        if (!string.IsNullOrEmpty(sceneBlindage) && SysInfoManager.IsSysLevelHigh)
        {
            // The blindage root is static-batched right after it is created, merging its static
            // child meshes to cut draw calls.
            StaticBatchingUtility.Combine(ResManager.Instantiate<GameObject>(sceneBlindage));
        }
        yield return null;
        if (!string.IsNullOrEmpty(sceneTerrain) )
        {
			if(SysInfoManager.IsSysLevelHigh)
			{
            	ResManager.Instantiate<GameObject>(sceneTerrain);
			}
			else
			{
				PlayingSceneParam param = ShooterSceneParam.GetSceneParam<PlayingSceneParam>(ShooterScene.ShooterPlaying.ToString());
				// Low-end devices still get the full terrain when the mission scene name contains
				// "Cargo" or "City". Any other mission loads the variant with "_Low" appended, for
				// example "Terrain/Desert" becomes "Terrain/Desert_Low".
				if(param.missionInfo.mission_scene.Contains("Cargo")||param.missionInfo.mission_scene.Contains("City"))
				{
					ResManager.Instantiate<GameObject>(sceneTerrain);
				}
				else
				{
					Dev.Log.D("low terrain");
					ResManager.Instantiate<GameObject>(sceneTerrain + "_Low");
				}		
			}
        }

        yield return null;
        StartCoroutine(LoadingManagers());
    }

    IEnumerator LoadingManagers()
    {
        // _Global is created first, then an effects manager chosen by device level.
        ResManager.Instantiate<GameObject>("Prefabs/_Global");

        if (SysInfoManager.IsSysLevelHigh)
        {
            GameObject effectsManager = ResManager.Instantiate<GameObject>("Prefabs/_EffectsManager");
            // Both variants are renamed to exactly "_EffectsManager", so lookups by that name work
            // whichever prefab was used.
            effectsManager.name = "_EffectsManager";
        }
        else
        {
            GameObject effectsManager = ResManager.Instantiate<GameObject>("Prefabs/low/_EffectsManager");
            effectsManager.name = "_EffectsManager";
        }

        // Game is created 1.5 s after the managers, and the completion event follows another 1.5 s
        // later, so at least 3 s pass after the managers exist.
        yield return new WaitForSeconds(1.5f);
        ResManager.Instantiate<GameObject>("Prefabs/Game");

        yield return new WaitForSeconds(1.5f);
        // 加载完成
        EventManager.Instance.Post<LoadPlaying>(this);
    }
}
