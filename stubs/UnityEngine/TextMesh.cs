// Stand-in for the Unity engine (UnityEngine.TextMesh): text in the world (nothing is drawn).
namespace UnityEngine
{
	public sealed class TextMesh : Component
	{
		public string text { get; set; }
	}
}
