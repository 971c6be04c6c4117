// Stand-in for the GameSparks client SDK (GameSparks.Core.GS): connection and authentication state, requests to the local server (GameSparks.Cloud).
using System;
using System.Collections.Generic;
using System.IO;
using GameSparks.Cloud;
using UnityEngine;

namespace GameSparks.Core
{
	public static class GS
	{
		private static Action<bool> gameSparksAvailable;
		private static Action<string> gameSparksAuthenticated;
		private static GSFrameDriver driver;
		private static bool available;
		private static bool connectPending = true;
		// The authentication token the client keeps; the local server's token is the player id.
		private static string authToken;
		// Answers waiting for their frame: the frame of the request, then the delivery.
		private static readonly List<KeyValuePair<int, Action>> answers = new List<KeyValuePair<int, Action>>();

		public static Action<bool> GameSparksAvailable
		{
			get { CheckSession(); return gameSparksAvailable; }
			set { CheckSession(); gameSparksAvailable = value; }
		}

		public static Action<string> GameSparksAuthenticated
		{
			get { CheckSession(); return gameSparksAuthenticated; }
			set { CheckSession(); gameSparksAuthenticated = value; }
		}

		// False until the first frame, and while disconnected.
		public static bool Available
		{
			get { Connect(); return available; }
		}

		// True from the start when a token was kept by an earlier run.
		public static bool Authenticated
		{
			get { Connect(); return authToken != null; }
		}

		public static void Disconnect()
		{
			Connect();
			connectPending = false;
			if (available)
			{
				available = false;
				if (gameSparksAvailable != null)
					gameSparksAvailable(false);
			}
		}

		// Available again on the next frame.
		public static void Reconnect()
		{
			Disconnect();
			connectPending = true;
		}

		private static string TokenFile
		{
			get { return Path.Combine(CloudStore.Folder, "token.txt"); }
		}

		// The engine destroyed the hidden object (a fresh game in the same process): forget the old session.
		private static void CheckSession()
		{
			if ((object)driver == null || driver != null)
				return;
			driver = null;
			gameSparksAvailable = null;
			gameSparksAuthenticated = null;
			available = false;
			connectPending = true;
			answers.Clear();
		}

		private static void Connect()
		{
			CheckSession();
			if ((object)driver != null)
				return;
			GameObject gameObject = new GameObject("GameSparks");
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
			driver = gameObject.AddComponent<GSFrameDriver>();
			authToken = File.Exists(TokenFile) ? File.ReadAllText(TokenFile) : null;
		}

		// The local server handles the request at once; its answer reaches the callback on a later frame, once available.
		internal static void Send(Dictionary<string, object> request, Action<GSData> callback)
		{
			Connect();
			GSData response = new GSData(CloudCode.Answer(request, authToken));
			answers.Add(new KeyValuePair<int, Action>(Time.frameCount, delegate { Receive(response, callback); }));
		}

		private static void Receive(GSData response, Action<GSData> callback)
		{
			string token = response.GetString("authToken");
			if (token != null)
			{
				authToken = token;
				File.WriteAllText(TokenFile, token);
				if (gameSparksAuthenticated != null)
					gameSparksAuthenticated(response.GetString("userId"));
			}
			callback(response);
		}

		// Called by the hidden object each frame.
		internal static void Tick()
		{
			if (connectPending)
			{
				connectPending = false;
				available = true;
				if (gameSparksAvailable != null)
					gameSparksAvailable(true);
			}
			if (!available)
				return;
			List<KeyValuePair<int, Action>> due = answers.FindAll(answer => answer.Key < Time.frameCount);
			answers.RemoveAll(answer => answer.Key < Time.frameCount);
			foreach (KeyValuePair<int, Action> answer in due)
				answer.Value();
		}
	}
}
