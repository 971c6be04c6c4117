// Stand-in for the Unity engine (UnityEngine.Font): a font asset; blank here (nothing is drawn).
namespace UnityEngine
{
	public sealed class Font : Object
	{
	}
}
