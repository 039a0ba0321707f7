/*
 * Pools inactive copies of a template GameObject. Retain hands out the most recently freed item or
 * instantiates a new one. Release deactivates an item and puts it back on its pool's free list.
 * The used flag keeps a double release from adding an item twice.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 回收池: 取出(Retain)空闲或新建的项, 用完释放(Release)回池.
/// </summary>
[Serializable]
public abstract class AbsRecycle<T>
{
	public abstract T Retain();
}

/// <summary>
/// GameObject回收池, 以origGo为模板(其名字即池的键).
/// </summary>
[Serializable]
public class GameObjectRecycle : AbsRecycle<GameObjectRecycle.GoRecycleItem>
{
	public class GoRecycleItem
	{
		public GameObject go;
		internal bool used;
		internal GameObjectRecycle recycle;

		public void Release()
		{
			if (used)
			{
				used = false;
				if (go != null)
				{
					go.SetActiveRecursively(false);
				}
				recycle.free.Add(this);
			}
		}
	}

	public GameObject origGo;
	public int count;

	private readonly List<GoRecycleItem> free = new List<GoRecycleItem>();

	/// <summary>
	/// 每个预制体路径一个池, 以Resources中的预制体为模板, 预热数为路径出现的次数.
	/// </summary>
	public static Dictionary<string, GameObjectRecycle> Pools(IEnumerable<string> paths)
	{
		Dictionary<string, GameObjectRecycle> pools = new Dictionary<string, GameObjectRecycle>();
		foreach (string path in paths)
		{
			GameObjectRecycle pool;
			if (!pools.TryGetValue(path, out pool))
			{
				pools[path] = pool = new GameObjectRecycle { origGo = (GameObject)Resources.Load(path) };
			}
			// Repeated paths share one pool; for example, "a", "a", "b" gives count 2 for "a" and
			// 1 for "b".
			pool.count++;
		}
		return pools;
	}

	/// <summary>
	/// 预先生成到count个.
	/// </summary>
	public void WarmUp()
	{
		// Fills the free list directly, so items already handed out do not count toward count.
		while (free.Count < count)
		{
			Retain(false);
		}
	}

	public override GoRecycleItem Retain()
	{
		return Retain(true);
	}

	/// <summary>
	/// use: 取出使用(空闲的优先); 否则新建一个放入池中.
	/// </summary>
	public GoRecycleItem Retain(bool use)
	{
		// Drops items whose GameObject was destroyed, since Unity reports those as null.
		free.RemoveAll(item => item.go == null);
		GoRecycleItem result;
		if (use && free.Count > 0)
		{
			// Takes from the end, so the most recently released item is reused first.
			result = free[free.Count - 1];
			free.RemoveAt(free.Count - 1);
		}
		else
		{
			result = new GoRecycleItem { recycle = this, go = (GameObject)UnityEngine.Object.Instantiate(origGo) };
			result.go.SetActiveRecursively(false);
			if (!use)
			{
				// A new item created for use goes into the free list only when it is released.
				free.Add(result);
			}
		}
		result.used = use;
		return result;
	}
}
