namespace Zendenor.Logs
{
	/// <summary>
	/// Writes the game's log lines.
	/// </summary>
	public interface IZendenorLogger
	{
		void Debug(string message);
		void Info(string message);
	}
}
