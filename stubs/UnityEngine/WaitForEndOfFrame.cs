// Stand-in for the Unity engine (UnityEngine.WaitForEndOfFrame): a coroutine yield that resumes at the end of
// the frame.
namespace UnityEngine
{
	public sealed class WaitForEndOfFrame
	{
	}
}
