/*
 * Small GameObject helpers: find or create by name, set a layer through a whole hierarchy, and get
 * or add a component.
 */
using UnityEngine;

namespace Jalrinor.GameObjects
{
	public static class GameObjectHelper
	{
		public static GameObject FindOrNew(string name)
		{
			// GameObject.Find sees only active objects, so an inactive object with that name still
			// leads to a new one.
			GameObject go = GameObject.Find(name);
			return go != null ? go : new GameObject(name);
		}

		public static void SetLayerRecursively(GameObject go, int layer)
		{
			go.layer = layer;
			foreach (Transform child in go.transform)
			{
				SetLayerRecursively(child.gameObject, layer);
			}
		}
	}
}

namespace Jalrinor.Components
{
	public static class ComponentHelper
	{
		/// <summary>
		/// 取组件, 没有则添加.
		/// </summary>
		public static T Get<T>(this GameObject go) where T : Component
		{
			T c = go.GetComponent<T>();
			return c != null ? c : go.AddComponent<T>();
		}
	}
}
