// Stand-in for the Unity engine (Object.Instantiate's copying): clones a game object tree with its components
// and their field values; references into the cloned tree are pointed at the clone's objects, arrays and
// lists are copied, anything else is shared. Awake / OnEnable then run on the clone if it is active.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			var component = original as Component;
			var source = (object)component != null ? component.gameObject : original as GameObject;
			if ((object)source == null)
			{
				var copy = original.ShallowCopy();
				copy.m_name = original.m_name + "(Clone)";
				return copy;
			}

			var map = new Dictionary<Object, Object>();
			var pairs = new List<Component>();
			var root = CloneTree(source, null, map, pairs);
			root.m_name = source.m_name + "(Clone)";
			foreach (var c in pairs)
				CopyFields(c, (Component)map[c], map);

			root.transform.SetParent(parent, false);
			if (worldPositionStays)
			{
				root.transform.position = source.transform.position;
				root.transform.eulerAngles = source.transform.eulerAngles;
			}
			root.SetActive(source.activeSelf);
			return (object)component != null ? map[component] : root;
		}

		// Builds the objects and components without messages; the root stays inactive until it is placed.
		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> pairs)
		{
			var go = new GameObject(source.m_name);
			go.isPlaceholder = source.isPlaceholder;
			if ((object)parent == null)
				go.SetActive(false);
			else
			{
				if (!source.activeSelf)
					go.SetActive(false);
				go.transform.SetParent(parent, false);
			}
			map[source] = go;
			foreach (var c in source.components)
			{
				if (c.dead)
					continue;
				var copy = c is Transform ? go.transform : go.AddRaw(c.GetType());
				map[c] = copy;
				pairs.Add(c);
			}
			foreach (var child in source.transform.children)
				CloneTree(child.gameObject, go.transform, map, pairs);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			var fromTransform = from as Transform;
			if ((object)fromTransform != null)
			{
				var t = (Transform)to;
				t.m_localPosition = fromTransform.m_localPosition;
				t.m_localScale = fromTransform.m_localScale;
				t.m_localEuler = fromTransform.m_localEuler;
			}
			var fromBehaviour = from as Behaviour;
			if ((object)fromBehaviour != null)
				((Behaviour)to).enabled = fromBehaviour.enabled;
			// Unity's Instantiate copies only serialized fields, but this copies every instance
			// field declared below the engine base classes, private and non-serialized ones
			// included, and skips only delegates.
			for (var type = from.GetType(); !IsEngineBase(type); type = type.BaseType)
			{
				foreach (var f in type.GetFields(Fields))
				{
					if (f.IsLiteral || typeof(Delegate).IsAssignableFrom(f.FieldType))
						continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static bool IsEngineBase(Type type)
		{
			return type == typeof(MonoBehaviour) || type == typeof(Behaviour) || type == typeof(Component) || type == typeof(Transform) || type == typeof(Object) || type == typeof(object);
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			var obj = value as Object;
			if ((object)obj != null)
			{
				Object mapped;
				return map.TryGetValue(obj, out mapped) ? mapped : obj;
			}
			var array = value as Array;
			if (array != null)
			{
				var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(value.GetType());
				foreach (var item in (IList)value)
					list.Add(Remap(item, map));
				return list;
			}
			return value;
		}
	}
}
