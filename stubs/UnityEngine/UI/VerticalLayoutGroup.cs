// Stand-in for the Unity engine (UnityEngine.UI.VerticalLayoutGroup): lays out its children (nothing is drawn).
namespace UnityEngine.UI
{
	public class VerticalLayoutGroup : MonoBehaviour
	{
	}
}
