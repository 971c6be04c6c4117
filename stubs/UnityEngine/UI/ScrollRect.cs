// Stand-in for the Unity engine (UnityEngine.UI.ScrollRect): a scroll view; nothing moves by itself.
namespace UnityEngine.UI
{
	public class ScrollRect : MonoBehaviour
	{
		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;
		public float horizontalNormalizedPosition { get; set; }
		public float verticalNormalizedPosition { get; set; }

		public void StopMovement()
		{
		}
	}
}
