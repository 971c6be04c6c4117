// Stand-in for the Unity engine (UnityEngine.RuntimePlatform): the platforms, with Unity's values (the game
// stores them as integers).
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		Android = 11
	}
}
