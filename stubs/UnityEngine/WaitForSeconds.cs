// Stand-in for the Unity engine (UnityEngine.WaitForSeconds): a coroutine yield that resumes after the given
// scaled time.
namespace UnityEngine
{
	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
