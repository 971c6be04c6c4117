// Stand-in for the Unity engine (UnityEngine.SystemInfo): the device id comes from GAME_DEVICE_ID, else from a
// stable id kept in device-id.txt under Application.persistentDataPath (made on first use).
using System;
using System.IO;

namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = Environment.GetEnvironmentVariable("GAME_DEVICE_ID");
				if (!string.IsNullOrEmpty(id))
					return id;
				string file = Path.Combine(Application.persistentDataPath, "device-id.txt");
				if (!File.Exists(file))
					File.WriteAllText(file, Guid.NewGuid().ToString("N"));
				return File.ReadAllText(file).Trim();
			}
		}
	}
}
