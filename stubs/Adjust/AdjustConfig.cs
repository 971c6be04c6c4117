// Stand-in for the Adjust SDK (com.adjust.sdk.AdjustConfig): the settings are kept for the log only; no attribution ever comes.
using System;

namespace com.adjust.sdk
{
	public class AdjustConfig
	{
		private readonly string appToken;
		private readonly AdjustEnvironment environment;

		public AdjustConfig(string appToken, AdjustEnvironment environment)
		{
			this.appToken = appToken;
			this.environment = environment;
		}

		public void setStartAutomatically(bool startAutomatically)
		{
		}

		public void setLogLevel(AdjustLogLevel logLevel)
		{
		}

		public void setAttributionChangedDelegate(Action<AdjustAttribution> attributionChangedDelegate, string sceneName = "Adjust")
		{
		}

		public override string ToString()
		{
			return appToken + " (" + environment + ")";
		}
	}
}
