// Stand-in for the Unity engine (UnityEngine.Application): an Android device with a network; the data folder
// comes from GAME_DATA_DIR (default ~/.airline-game); Quit ends the frame loop after OnApplicationQuit;
// OpenURL is logged and kept in EngineLoop.LastOpenedURL.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate { get; set; } = -1;

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.Android; }
		}

		public static SystemLanguage systemLanguage
		{
			get { return SystemLanguage.English; }
		}

		public static NetworkReachability internetReachability
		{
			get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir))
					dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".airline-game");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
			EngineLoop.LastOpenedURL = url;
		}

		public static void Quit()
		{
			EngineLoop.Quit();
		}
	}
}
