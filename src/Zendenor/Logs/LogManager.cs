namespace Zendenor.Logs
{
	/// <summary>
	/// The log of the managers and views, written through the engine's Debug.Log.
	/// </summary>
	public class LogManager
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
