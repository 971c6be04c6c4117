// Stand-in for the Unity engine (UnityEngine.EventSystems.IEventSystemHandler): base of the UI event handlers.
namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}
}
