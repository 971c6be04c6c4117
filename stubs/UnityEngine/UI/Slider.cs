// Stand-in for the Unity engine (UnityEngine.UI.Slider): a value kept between 0 and 1; the fill rect is
// editor-wired (a placeholder here).
namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		[SerializeField] RectTransform m_FillRect;
		float m_Value;

		public RectTransform fillRect
		{
			get { return m_FillRect; }
			set { m_FillRect = value; }
		}

		public virtual float value
		{
			get { return m_Value; }
			set { m_Value = Mathf.Clamp01(value); }
		}
	}
}
