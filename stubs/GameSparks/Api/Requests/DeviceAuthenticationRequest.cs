// Stand-in for the GameSparks client SDK (GameSparks.Api.Requests.DeviceAuthenticationRequest): signs a device in to the local server, registering it the first time.
using GameSparks.Api.Responses;
using GameSparks.Core;

namespace GameSparks.Api.Requests
{
	public class DeviceAuthenticationRequest : GSTypedRequest<DeviceAuthenticationRequest, AuthenticationResponse>
	{
		public DeviceAuthenticationRequest() : base(".DeviceAuthenticationRequest")
		{
		}

		protected override AuthenticationResponse Wrap(GSData response)
		{
			return new AuthenticationResponse(response);
		}

		public DeviceAuthenticationRequest SetDeviceId(string deviceId)
		{
			request["deviceId"] = deviceId;
			return this;
		}

		public DeviceAuthenticationRequest SetDeviceOS(string deviceOS)
		{
			request["deviceOS"] = deviceOS;
			return this;
		}
	}
}
