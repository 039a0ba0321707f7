/*
 * On Awake, unless instance was already set, loads the prefab at path from Resources, parents it
 * here at the local origin and deactivates it.
 */
using UnityEngine;

/// <summary>
/// 加载path的预制体为停用的子物体instance, 由使用者启用.
/// </summary>
public class GameObjectLoader : MonoBehaviour
{
	public string path;
	public GameObject instance;

	void Awake()
	{
		if (instance == null)
		{
			instance = (GameObject)Instantiate(Resources.Load(path));
			instance.transform.parent = transform;
			instance.transform.localPosition = Vector3.zero;
			instance.SetActiveRecursively(false);
		}
	}
}
