// Stand-in for the Unity engine (UnityEngine.UI.ScrollRect): a scroll view over its content (editor-wired,
// a placeholder here); nothing moves by itself.
namespace UnityEngine.UI
{
	public class ScrollRect : MonoBehaviour
	{
		[SerializeField] RectTransform m_Content;

		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;
		public float horizontalNormalizedPosition { get; set; }
		public float verticalNormalizedPosition { get; set; }

		public void StopMovement()
		{
		}
	}
}
