// Stand-in for the Unity engine (UnityEngine.UI.InputField): an editable text (typed into by the host or a
// test through text).
namespace UnityEngine.UI
{
	public class InputField : MonoBehaviour
	{
		public string text { get; set; } = "";
	}
}
