// Stand-in for the Unity engine (UnityEngine.Sprite): an image asset; blank here (nothing is drawn).
namespace UnityEngine
{
	public sealed class Sprite : Object
	{
	}
}
