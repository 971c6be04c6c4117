// Stand-in for the Unity engine (UnityEngine.Texture2D): a texture asset; blank here (nothing is drawn).
namespace UnityEngine
{
	public sealed class Texture2D : Object
	{
	}
}
