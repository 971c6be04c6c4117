// Stand-in for the Unity engine (UnityEngine.Resources): no assets exist, so Load<T> gives a blank object of
// the asked type (one per path and type): a placeholder prefab kept under a hidden inactive holder for a
// GameObject or component, a blank instance for an asset such as a Sprite or Font. Load(path) with no type
// finds nothing (null), as Unity does for a missing asset.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		static GameObject holder;

		public static Object Load(string path)
		{
			return null;
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (systemTypeInstance.IsAbstract || systemTypeInstance == typeof(Object))
				return null;
			string key = systemTypeInstance.FullName + ":" + path;
			Object found;
			if (loaded.TryGetValue(key, out found) && found != null)
				return found;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (systemTypeInstance == typeof(GameObject) || typeof(Component).IsAssignableFrom(systemTypeInstance))
			{
				if (holder == null)
				{
					holder = new GameObject("Resources");
					holder.SetActive(false);
					Object.DontDestroyOnLoad(holder);
				}
				var go = Placeholders.Blank(name);
				go.transform.SetParent(holder.transform, false);
				found = systemTypeInstance == typeof(GameObject) ? go : go.GetComponent(systemTypeInstance);
			}
			else
			{
				found = (Object)Activator.CreateInstance(systemTypeInstance, true);
				found.m_name = name;
			}
			loaded[key] = found;
			return found;
		}

		internal static void Reset()
		{
			loaded.Clear();
			holder = null;
		}
	}
}
