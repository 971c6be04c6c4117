// Stand-in for the Unity engine (UnityEngine.UI.Graphic): a UI element with a colour (nothing is drawn).
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		Color m_Color = Color.white;

		public virtual Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public RectTransform rectTransform
		{
			get { return (RectTransform)transform; }
		}

		public virtual void SetVerticesDirty()
		{
		}
	}
}
