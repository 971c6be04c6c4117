namespace Zendenor.Logs.Impl
{
	/// <summary>
	/// IZendenorLogger written through the engine's Debug.Log.
	/// </summary>
	public class UnityLogger : IZendenorLogger
	{
		public void Debug(string message)
		{
			UnityEngine.Debug.Log(message);
		}

		public void Info(string message)
		{
			UnityEngine.Debug.Log(message);
		}
	}
}
