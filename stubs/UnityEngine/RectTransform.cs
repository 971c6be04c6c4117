// Stand-in for the Unity engine (UnityEngine.RectTransform): every transform is one; anchors sit at the
// parent's centre, so anchoredPosition is the local position's x and y.
namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		Vector2 m_sizeDelta = new Vector2(100f, 100f);

		internal RectTransform()
		{
		}

		public Vector2 anchoredPosition
		{
			get { return new Vector2(m_localPosition.x, m_localPosition.y); }
			set { m_localPosition = new Vector3(value.x, value.y, m_localPosition.z); }
		}

		public Vector2 sizeDelta
		{
			get { return m_sizeDelta; }
			set { m_sizeDelta = value; }
		}
	}
}
