// Stand-in for the Unity engine (UnityEngine.UI.Toggle): an on/off switch.
namespace UnityEngine.UI
{
	public class Toggle : MonoBehaviour
	{
		public bool isOn { get; set; }
	}
}
