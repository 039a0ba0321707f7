/*
 * Binds a list of items to a list of view objects. Reset grows the views by cloning the first one,
 * shows one view per item and hides the rest, then asks the subclass to fill each shown view
 * through ResetView. Helpers find components inside a view by name or by path.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Jalrinor.UI
{
	/// <summary>
	/// 列表适配器: 每个数据一个视图(不够时复制第一个视图), 多余的视图隐藏.
	/// </summary>
	public abstract class AbsListAdapter<T> : MonoBehaviour
	{
		public List<GameObject> views = new List<GameObject>();

		public List<T> Items { get; set; }

		public List<GameObject> Views
		{
			get { return views; }
		}

		/// <summary>
		/// Needs at least one entry in views whenever there are items, since clones copy views[0]
		/// under its parent. Null or empty Items hides every view. Views are never destroyed, so
		/// the list only grows.
		/// </summary>
		public virtual void Reset()
		{
			int count = GetItemCount();
			while (views.Count < count)
			{
				views.Add(Instantiate(views[0], views[0].transform.parent));
			}
			for (int i = 0; i < views.Count; i++)
			{
				views[i].SetActiveRecursively(i < count);
				if (i < count)
				{
					ResetView(i, views[i]);
				}
			}
		}

		public abstract void ResetView(int index, GameObject view);

		public T GetItem(int index)
		{
			// An out-of-range index or null Items yields default(T) instead of throwing.
			return Items != null && index >= 0 && index < Items.Count ? Items[index] : default(T);
		}

		public int GetItemCount()
		{
			return Items == null ? 0 : Items.Count;
		}

		/// <summary>
		/// 视图中按名字(任意层)或路径(含'/')找组件.
		/// </summary>
		public C GetViewComponent<C>(GameObject view, string nameOrPath) where C : Component
		{
			if (nameOrPath.Contains("/"))
			{
				return GetChild<C>(view, nameOrPath);
			}
			// Searches the view itself and all its descendants, inactive ones included, and
			// returns the first whose name matches.
			foreach (C c in view.GetComponentsInChildren<C>(true))
			{
				if (c.name == nameOrPath)
				{
					return c;
				}
			}
			return null;
		}

		public C GetChild<C>(GameObject view, string path) where C : Component
		{
			Transform child = view.transform.Find(path);
			return child == null ? null : child.GetComponent<C>();
		}
	}

	/// <summary>
	/// 视图在UITable中排列的列表适配器.
	/// </summary>
	public abstract class AbsUITableListAdapter<T> : AbsListAdapter<T>
	{
		public UITable uiTable;
	}
}
