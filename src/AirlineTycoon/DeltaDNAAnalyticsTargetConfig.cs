namespace AirlineTycoon
{
	/// <summary>
	/// The keys and addresses that the deltaDNA target starts with.
	/// </summary>
	public class DeltaDNAAnalyticsTargetConfig
	{
		public DeltaDNAAnalyticsTargetConfig(string environmentKey, string collectUrl, string engageUrl, string version)
		{
			EnvironmentKey = environmentKey;
			Version = version;
		}

		public string EnvironmentKey { get; private set; }
		public string Version { get; private set; }
	}
}
