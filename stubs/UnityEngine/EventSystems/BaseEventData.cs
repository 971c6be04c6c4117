// Stand-in for the Unity engine (UnityEngine.EventSystems.BaseEventData): data of a UI event.
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
	}
}
