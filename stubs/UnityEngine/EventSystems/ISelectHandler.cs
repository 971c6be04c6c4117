// Stand-in for the Unity engine (UnityEngine.EventSystems.ISelectHandler): a component that handles OnSelect.
namespace UnityEngine.EventSystems
{
	public interface ISelectHandler : IEventSystemHandler
	{
	}
}
