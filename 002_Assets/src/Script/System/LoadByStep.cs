using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Yx.Res;
using Dev;
using Yx.Cs;
public class LoadByStep : MonoBehaviour 
{
    public List<string> paths;
    public bool loadInAssetBundle = false;
    /// <summary>
    /// 低端机加载贴图的数量
    /// </summary>
    public int lowIndex =10;
    private void Awake()
    {
        StartCoroutine(Loading());
    }

    IEnumerator Loading()
    {
        // The transform is captured before the loop so the async callbacks parent into this
        // object.
        Transform t = transform;
		if(paths != null)
		{
        if (loadInAssetBundle)
        {
            for (int i = 0; i < paths.Count; i++)
            {
                string path = paths[i];
                if (string.IsNullOrEmpty(path))
                {
                    Log.D("LoadByStep path null");
                    continue;
                }
                if (SysInfoManager.IsSysLevelHigh)
                {
                    string[] parts = path.Split('/');
                    ResManager.InstantiateAsync("r://" + AssetBundleLoader.Instance.GetAssetBundleName(parts[parts.Length - 1]) + "." + parts[parts.Length - 1],
                        (instance) =>
                        {
                            (instance as Transform).transform.parent = t;
                        });
                    // The two empty yields spread requests one per two frames, so instantiations
                    // do not all start in one frame.
                    yield return null;
                    yield return null;
                    continue;
                }
                else
				{
				    // Entries past lowIndex get no yield, so the rest of the list is skipped
				    // within the same frame.
				    if (i <= lowIndex)
					{
				        string[] parts = path.Split('/');
				        ResManager.InstantiateAsync("r://" + AssetBundleLoader.Instance.GetAssetBundleName(parts[parts.Length - 1]) + "." + parts[parts.Length - 1], 
				            (instance) =>
				            {
				                (instance as Transform).transform.parent = t;
				            });
				        yield return null;
				        yield return null;
				        continue;
				    }
				}
            }
        }
        else
        {
            for (int i = 0; i < paths.Count; i++)
            {
                string path = paths[i];
                if (string.IsNullOrEmpty(path))
                {
                    Log.D("LoadByStep path null");
                    continue;
                }
                if (SysInfoManager.IsSysLevelHigh)
                {
                    // Without asset bundles the configured path goes to ResManager unchanged.
                    ResManager.InstantiateAsync<GameObject>(path, 
                        (go) =>
                        {
                            go.transform.parent = t;
                        });
                    yield return null;
                    yield return null;
                    continue;
                }
                else
				{
				    if (i <= lowIndex)
					{
				        ResManager.InstantiateAsync<GameObject>(path, 
				            (go) =>
				            {
				                go.transform.parent = t;
				            });
				        yield return null;
				        yield return null;
				        continue;
				    }
				}
            }
        }
		}
        else 
        {
            Log.D("LoadByStep paths null");
        }
        yield return null;
    }
}
