// Stand-in for the Unity engine (UnityEngine.EventSystems.PointerEventData): data of a tap (made by the host or
// a test that calls OnPointerClick).
namespace UnityEngine.EventSystems
{
	public class PointerEventData : BaseEventData
	{
		public int clickCount { get; set; }
	}
}
