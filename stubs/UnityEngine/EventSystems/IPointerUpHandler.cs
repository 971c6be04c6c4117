// Stand-in for the Unity engine (UnityEngine.EventSystems.IPointerUpHandler): a component that handles OnPointerUp.
namespace UnityEngine.EventSystems
{
	public interface IPointerUpHandler : IEventSystemHandler
	{
	}
}
