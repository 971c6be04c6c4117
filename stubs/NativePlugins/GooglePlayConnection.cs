// Stand-in for Stan's Assets' Android Native plug-in (GooglePlayConnection): sign-in always succeeds as the local player (GooglePlayManager.player).
using System;
using UnityEngine;

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	// The player is named by GAME_PLAYER_NAME (default "Player"); its id is the device's.
	public void Connect()
	{
		GooglePlayerTemplate player = new GooglePlayerTemplate();
		player.name = Environment.GetEnvironmentVariable("GAME_PLAYER_NAME") ?? "Player";
		player.playerId = SystemInfo.deviceUniqueIdentifier;
		GooglePlayManager.Instance.player = player;
		GooglePlayConnectionResult result = new GooglePlayConnectionResult();
		result.IsSuccess = true;
		if (ActionConnectionResultReceived != null)
			ActionConnectionResultReceived(result);
	}
}
