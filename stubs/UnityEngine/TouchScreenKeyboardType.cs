// Stand-in for the Unity engine (UnityEngine.TouchScreenKeyboardType): the on-screen keyboard's layout.
namespace UnityEngine
{
	public enum TouchScreenKeyboardType
	{
		Default = 0
	}
}
