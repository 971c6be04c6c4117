namespace Zendenor
{
	/// <summary>
	/// The clock of the game.
	/// </summary>
	public static class DateTime
	{
		private static readonly System.DateTime Epoch = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);

		/// <summary>
		/// Seconds since the Unix epoch, UTC.
		/// </summary>
		public static double GetUTCTimeInSeconds()
		{
			return (System.DateTime.UtcNow - Epoch).TotalSeconds;
		}
	}
}
