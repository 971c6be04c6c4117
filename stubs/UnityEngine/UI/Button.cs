// Stand-in for the Unity engine (UnityEngine.UI.Button): a button (its clicks are wired in prefabs, not code).
namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
	}
}
