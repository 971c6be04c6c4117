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
			CollectUrl = collectUrl;
			EngageUrl = engageUrl;
			Version = version;
		}

		public string EnvironmentKey { get; private set; }
		public string CollectUrl { get; private set; }
		public string EngageUrl { get; private set; }
		public string Version { get; private set; }
	}
}
