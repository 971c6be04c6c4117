// Stand-in for the Unity engine (UnityEngine.EventSystems.IPointerDownHandler): a component that handles OnPointerDown.
namespace UnityEngine.EventSystems
{
	public interface IPointerDownHandler : IEventSystemHandler
	{
	}
}
