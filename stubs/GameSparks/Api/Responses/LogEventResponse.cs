// Stand-in for the GameSparks client SDK (GameSparks.Api.Responses.LogEventResponse): the answer to a custom event (ScriptData, or Errors).
using GameSparks.Core;

namespace GameSparks.Api.Responses
{
	public class LogEventResponse : GSTypedResponse
	{
		public LogEventResponse(GSData response) : base(response)
		{
		}
	}
}
