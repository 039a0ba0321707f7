/*
 * Finds objects by name, checking a cache before doing a full search.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 场景中有名对象的登记: 按名字查找, 包括未激活的对象(面板隐藏后还要再显示).
/// </summary>
public class GameObjectPool
{
	private static GameObjectPool sInstance;
	private readonly Dictionary<string, GameObject> gos = new Dictionary<string, GameObject>();

	public static GameObjectPool Instance
	{
		get
		{
			if (sInstance == null)
			{
				sInstance = new GameObjectPool();
			}
			return sInstance;
		}
	}

	public GameObject Find(string name)
	{
		GameObject go;
		// A cached entry is reused only if it still exists and still has that name; destroyed or
		// renamed objects fall through to a new search.
		if (gos.TryGetValue(name, out go) && go != null && go.name == name)
		{
			return go;
		}
		go = null;
		// FindObjectsOfTypeAll also returns inactive objects and loaded assets such as prefabs,
		// and the first name match wins. A miss is cached as null, so the next call searches
		// again.
		foreach (GameObject candidate in Resources.FindObjectsOfTypeAll<GameObject>())
		{
			if (candidate.name == name)
			{
				go = candidate;
				break;
			}
		}
		gos[name] = go;
		return go;
	}

	public T FindComponent<T>(string name) where T : Component
	{
		GameObject go = Find(name);
		return go == null ? null : go.GetComponent<T>();
	}
}
