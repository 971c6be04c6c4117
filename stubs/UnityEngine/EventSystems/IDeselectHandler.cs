// Stand-in for the Unity engine (UnityEngine.EventSystems.IDeselectHandler): a component that handles OnDeselect.
namespace UnityEngine.EventSystems
{
	public interface IDeselectHandler : IEventSystemHandler
	{
	}
}
