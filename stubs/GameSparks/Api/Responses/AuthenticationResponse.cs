// Stand-in for the GameSparks client SDK (GameSparks.Api.Responses.AuthenticationResponse): the player signed in; ScriptData holds "UniqId".
using GameSparks.Core;

namespace GameSparks.Api.Responses
{
	public class AuthenticationResponse : GSTypedResponse
	{
		public AuthenticationResponse(GSData response) : base(response)
		{
		}
	}
}
