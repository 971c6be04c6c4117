using System;
using GameSparks.Api.Requests;
using UnityEngine;

namespace AirlineTycoon
{
	/// <summary>
	/// Signs this device in to the server by its unique id.
	/// </summary>
	public class GameSparksDeviceAuthenticationServerRequest
	{
		public void Send(Action<GameSparksServerResponse> callback)
		{
			new DeviceAuthenticationRequest()
				.SetDeviceId(SystemInfo.deviceUniqueIdentifier)
				.SetDeviceOS(Application.platform.ToString())
				.Send((response) => {
					callback(new GameSparksServerResponse(response.HasErrors, response.Errors, response.ScriptData));
				});
		}
	}
}
