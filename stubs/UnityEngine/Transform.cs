// Stand-in for the Unity engine (UnityEngine.Transform): the object hierarchy with plain position maths
// (world position = parent's world position + local position; rotation and scale do not enter it).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform m_parent;
		internal Vector3 m_localPosition;
		internal Vector3 m_localScale = Vector3.one;
		internal Vector3 m_localEuler;

		internal Transform()
		{
		}

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value, true); }
		}

		public Transform root
		{
			get { return (object)m_parent == null ? this : m_parent.root; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(children).GetEnumerator();
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			var go = gameObject;
			bool was = go.activeInHierarchy;
			Vector3 world = position;
			Vector3 worldEuler = eulerAngles;
			Detach();
			m_parent = parent;
			if ((object)parent != null)
				parent.children.Add(this);
			if (worldPositionStays)
			{
				position = world;
				eulerAngles = worldEuler;
			}
			if (was != go.activeInHierarchy)
				go.ActivationChanged(!was);
		}

		internal void Detach()
		{
			if ((object)m_parent != null)
				m_parent.children.Remove(this);
			m_parent = null;
		}

		public Vector3 localPosition
		{
			get { return m_localPosition; }
			set { m_localPosition = value; }
		}

		public Vector3 position
		{
			get { return (object)m_parent == null ? m_localPosition : m_parent.position + m_localPosition; }
			set { m_localPosition = (object)m_parent == null ? value : value - m_parent.position; }
		}

		public Vector3 localScale
		{
			get { return m_localScale; }
			set { m_localScale = value; }
		}

		/// <summary>
		/// Parent and local Euler angles are simply added, with no wrapping; Unity composes the
		/// rotations and reports angles from 0 to 360.
		/// </summary>
		public Vector3 eulerAngles
		{
			get { return (object)m_parent == null ? m_localEuler : m_parent.eulerAngles + m_localEuler; }
			set { m_localEuler = (object)m_parent == null ? value : value - m_parent.eulerAngles; }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}

		/// <summary>
		/// Unity rotates by composing quaternions in local space; here the angles are only added.
		/// </summary>
		public void Rotate(Vector3 eulers)
		{
			m_localEuler += eulers;
		}
	}
}
