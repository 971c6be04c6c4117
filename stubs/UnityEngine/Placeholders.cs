// Stand-in for the Unity engine (the scene and prefab data that the editor would have serialized): when a
// component is added, each null field that Unity would serialize gets a blank value: an engine-object field
// a blank child object carrying that component (a blank asset such as a Sprite or Font), a string "", an
// array or List<> ArrayCount blank elements. A chain stops at the first repeat of a component type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Placeholders
	{
		// The views index the config's sprite arrays by the data's ids, the highest being 7 (itemsSprites[7]). An
		// array that already has a length keeps it and only gets its null elements filled.
		internal const int ArrayCount = 8;

		static readonly List<Type> chain = new List<Type>();

		internal static void Fill(Component component)
		{
			var type = component.GetType();
			chain.Add(type);
			try
			{
				for (var t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				{
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (IsSerialized(f))
							FillField(component, f);
					}
				}
			}
			finally
			{
				chain.RemoveAt(chain.Count - 1);
			}
		}

		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false))
				return false;
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
				return false;
			foreach (var a in f.GetCustomAttributes(true))
			{
				if (a.GetType().Name == "InjectAttribute")
					return false;
			}
			return true;
		}

		static void FillField(Component owner, FieldInfo f)
		{
			var type = f.FieldType;
			var value = f.GetValue(owner);
			if (type == typeof(string))
			{
				if (value == null)
					f.SetValue(owner, "");
				return;
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				if (value == null)
					f.SetValue(owner, Blank(type, f.Name, owner));
				return;
			}
			if (type.IsArray && type.GetArrayRank() == 1 && IsElement(type.GetElementType()))
			{
				var array = value as Array;
				if (array == null || array.Length == 0)
					array = Array.CreateInstance(type.GetElementType(), ArrayCount);
				for (int i = 0; i < array.Length; i++)
				{
					if (array.GetValue(i) == null)
						array.SetValue(BlankElement(type.GetElementType(), f.Name, i, owner), i);
				}
				f.SetValue(owner, array);
				return;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && IsElement(type.GetGenericArguments()[0]))
			{
				var list = value as IList ?? (IList)Activator.CreateInstance(type);
				var element = type.GetGenericArguments()[0];
				if (list.Count == 0)
				{
					for (int i = 0; i < ArrayCount; i++)
						list.Add(element.IsValueType ? Activator.CreateInstance(element) : null);
				}
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i] == null)
						list[i] = BlankElement(element, f.Name, i, owner);
				}
				f.SetValue(owner, list);
			}
		}

		static bool IsElement(Type type)
		{
			return type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type);
		}

		static object BlankElement(Type type, string field, int index, Component owner)
		{
			if (type == typeof(string))
				return "";
			return Blank(type, field + "[" + index + "]", owner);
		}

		static object Blank(Type type, string name, Component owner)
		{
			if (type.IsAbstract || type == typeof(Object))
				return null;
			if (type == typeof(GameObject))
				return Child(name, owner);
			if (typeof(Transform).IsAssignableFrom(type))
				return Child(name, owner).transform;
			if (typeof(Component).IsAssignableFrom(type))
			{
				if (chain.Contains(type))
					return null;
				return Child(name, owner).AddComponent(type);
			}
			var asset = (Object)Activator.CreateInstance(type, true);
			asset.m_name = name;
			return asset;
		}

		// Each blank object sits in a blank holder of its own, as a prefab's parts sit in their containers, so
		// what the code does to a part's parent (hiding a label's box) stays inside that holder.
		static GameObject Child(string name, Component owner)
		{
			var holder = Blank(name + " holder");
			holder.transform.SetParent(owner.transform, false);
			var go = Blank(name);
			go.transform.SetParent(holder.transform, false);
			return go;
		}

		internal static GameObject Blank(string name)
		{
			var go = new GameObject(name);
			go.isPlaceholder = true;
			return go;
		}
	}
}
