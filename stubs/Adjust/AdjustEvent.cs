// Stand-in for the Adjust SDK (com.adjust.sdk.AdjustEvent): an event to track, kept for the log.
namespace com.adjust.sdk
{
	public class AdjustEvent
	{
		private readonly string eventToken;
		private double revenue;
		private string currency;

		public AdjustEvent(string eventToken)
		{
			this.eventToken = eventToken;
		}

		public void setReceipt(string receipt, string transactionId)
		{
		}

		public void setRevenue(double amount, string currency)
		{
			revenue = amount;
			this.currency = currency;
		}

		public override string ToString()
		{
			return eventToken + " " + revenue + " " + currency;
		}
	}
}
