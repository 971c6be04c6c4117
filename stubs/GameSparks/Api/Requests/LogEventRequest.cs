// Stand-in for the GameSparks client SDK (GameSparks.Api.Requests.LogEventRequest): a custom event with its attributes, answered by GameSparks.Cloud.CloudCode.
using GameSparks.Api.Responses;
using GameSparks.Core;

namespace GameSparks.Api.Requests
{
	public class LogEventRequest : GSTypedRequest<LogEventRequest, LogEventResponse>
	{
		public LogEventRequest() : base(".LogEventRequest")
		{
		}

		protected override LogEventResponse Wrap(GSData response)
		{
			return new LogEventResponse(response);
		}

		public LogEventRequest SetEventKey(string eventKey)
		{
			request["eventKey"] = eventKey;
			return this;
		}

		// Each attribute is a field of the event, beside "eventKey", as on the wire.
		public LogEventRequest SetEventAttribute(string key, string value)
		{
			request[key] = value;
			return this;
		}

		public LogEventRequest SetEventAttribute(string key, long value)
		{
			request[key] = value;
			return this;
		}

		public LogEventRequest SetEventAttribute(string key, GSData value)
		{
			request[key] = value;
			return this;
		}
	}
}
