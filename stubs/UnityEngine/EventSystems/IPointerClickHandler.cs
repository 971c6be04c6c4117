// Stand-in for the Unity engine (UnityEngine.EventSystems.IPointerClickHandler): a component that handles OnPointerClick.
namespace UnityEngine.EventSystems
{
	public interface IPointerClickHandler : IEventSystemHandler
	{
	}
}
