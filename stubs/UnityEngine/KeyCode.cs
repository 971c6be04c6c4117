// Stand-in for the Unity engine (UnityEngine.KeyCode): the keys the game reads (Android's back key is Escape).
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27
	}
}
