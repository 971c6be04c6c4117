// Stand-in for the Unity engine (UnityEngine.SystemLanguage): the device languages the game checks, with
// Unity's values.
namespace UnityEngine
{
	public enum SystemLanguage
	{
		English = 10,
		French = 14,
		German = 15,
		Italian = 21,
		Polish = 30,
		Portuguese = 31,
		Russian = 33,
		Spanish = 34
	}
}
