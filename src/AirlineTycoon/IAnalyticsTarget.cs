using System.Collections.Generic;

namespace AirlineTycoon
{
	/// <summary>
	/// An analytics service that the AnalyticsManager hands every event to.
	/// </summary>
	public interface IAnalyticsTarget
	{
		void LogUserData(string userName);
		void LogEvent(string eventName, IDictionary<string, object> data);
		void LogRevenue(string productId, decimal price, string currency, string receipt, string signature);
	}
}
