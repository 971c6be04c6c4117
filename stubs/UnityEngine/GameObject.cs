// Stand-in for the Unity engine (UnityEngine.GameObject): components, active flags and the messages they
// send (Awake / OnEnable / OnDisable). A placeholder object (built for a field the editor would have wired)
// answers GetComponent<T>() with a new blank T when it has none.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isPlaceholder;
		internal bool keepOnLoad;
		bool m_active = true;
		readonly Transform m_transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			m_name = name;
			// Every object here gets a RectTransform, while a GameObject made by its constructor
			// in Unity gets a plain Transform.
			m_transform = new RectTransform();
			m_transform.m_GameObject = this;
			components.Add(m_transform);
			EngineLoop.objects.Add(this);
		}

		public Transform transform
		{
			get { return m_transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return m_active; }
		}

		public bool activeInHierarchy
		{
			get
			{
				var parent = m_transform.parent;
				return m_active && ((object)parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			if (dead || m_active == value)
				return;
			bool was = activeInHierarchy;
			m_active = value;
			if (was != activeInHierarchy)
				ActivationChanged(!was);
		}

		// Sends Awake / OnEnable (or OnDisable, stopping coroutines) down the tree after activeInHierarchy changed.
		internal void ActivationChanged(bool active)
		{
			foreach (var c in components.ToArray())
			{
				var mb = c as MonoBehaviour;
				if ((object)mb == null || mb.dead || activeInHierarchy != active)
					continue;
				if (active)
					mb.Activate();
				else
				{
					mb.Disable();
					EngineLoop.StopCoroutines(mb);
				}
			}
			foreach (var child in m_transform.children.ToArray())
			{
				if (child.gameObject.m_active && !child.dead)
					child.gameObject.ActivationChanged(active);
			}
		}

		internal void CollectTree(List<GameObject> into)
		{
			into.Add(this);
			foreach (var child in m_transform.children)
				child.gameObject.CollectTree(into);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				// Only the first type of a RequireComponent is honoured here, while Unity also
				// adds the second and third types (m_Type1, m_Type2).
				if ((object)require.m_Type0 != null && (object)Find(require.m_Type0) == null)
					AddComponent(require.m_Type0);
			}
			var c = AddRaw(componentType);
			Placeholders.Fill(c);
			var mb = c as MonoBehaviour;
			if ((object)mb != null && activeInHierarchy)
				mb.Activate();
			return c;
		}

		// Adds the component with no placeholder filling and no messages (used by Instantiate).
		internal Component AddRaw(Type componentType)
		{
			var c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			components.Add(c);
			var mb = c as MonoBehaviour;
			if ((object)mb != null)
				EngineLoop.behaviours.Add(mb);
			return c;
		}

		internal Component Find(Type type)
		{
			foreach (var c in components)
			{
				if (!c.dead && type.IsInstanceOfType(c))
					return c;
			}
			return null;
		}

		// On a placeholder, a missing concrete component is added blank.
		internal Component FindOrBlank(Type type)
		{
			var c = Find(type);
			if ((object)c == null && isPlaceholder && !dead && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface)
				c = AddComponent(type);
			return c;
		}

		public Component GetComponent(Type type)
		{
			return FindOrBlank(type);
		}

		public T GetComponent<T>()
		{
			return (T)(object)FindOrBlank(typeof(T));
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (var c in components)
			{
				if (!c.dead && c is T)
					list.Add((T)(object)c);
			}
			return list.ToArray();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var all = new List<GameObject>();
			CollectTree(all);
			var list = new List<T>();
			foreach (var go in all)
			{
				if (includeInactive || go.activeInHierarchy)
					list.AddRange(go.GetComponents<T>());
			}
			return list.ToArray();
		}
	}
}
