// Stand-in for the Unity engine (UnityEngine.Object): base of engine objects; a destroyed object compares
// equal to null; Instantiate clones an object tree, Destroy, FindObjectOfType, DontDestroyOnLoad.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool dead;
		internal string m_name = "";

		public string name
		{
			get
			{
				var c = this as Component;
				return (object)c != null ? c.gameObject.m_name : m_name;
			}
			set
			{
				var c = this as Component;
				if ((object)c != null)
					c.gameObject.m_name = value;
				else
					m_name = value;
			}
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		static bool IsNull(Object o)
		{
			return (object)o == null || o.dead;
		}

		public static bool operator ==(Object x, Object y)
		{
			if (IsNull(x) || IsNull(y))
				return IsNull(x) && IsNull(y);
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		internal Object ShallowCopy()
		{
			var copy = (Object)MemberwiseClone();
			copy.dead = false;
			return copy;
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original, null, true);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.Clone(original, null, true);
		}

		/// <summary>Marks the object for destruction at the end of the frame (at once outside a frame).</summary>
		public static void Destroy(Object obj)
		{
			if (!IsNull(obj))
				EngineLoop.Destroy(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!IsNull(obj))
				EngineLoop.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject;
			if ((object)go == null && target is Component)
				go = ((Component)target).gameObject;
			if ((object)go != null)
				go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (var o in Find(type))
				return o;
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var list = new List<T>();
			foreach (var o in Find(typeof(T)))
				list.Add((T)o);
			return list.ToArray();
		}

		// Live objects of the type on active game objects, in creation order.
		static IEnumerable<Object> Find(Type type)
		{
			foreach (var go in EngineLoop.objects.ToArray())
			{
				if (go.dead || !go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					yield return go;
				foreach (var c in go.components.ToArray())
				{
					if (!c.dead && type.IsInstanceOfType(c))
						yield return c;
				}
			}
		}
	}
}
