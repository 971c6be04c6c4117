using System;
using System.IO;
using UnityEngine;
using Zenject;
using Zenrorel.AirlineTycoon.Installers;

namespace Game.Tests
{
	// Boots the game as the host does, running frames without waiting. The save's paths are fixed once per
	// process (as persistentDataPath is on a device), so every boot uses one data folder, emptied for a fresh game.
	public static class Boot
	{
		public static readonly string DataFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

		static Boot()
		{
			Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataFolder);
		}

		// A game on an empty data folder, or on what the last game left there; up to the end of its start-up.
		public static DiContainer Game(bool fresh = true, string device = "device-1")
		{
			if (fresh && Directory.Exists(DataFolder))
				Directory.Delete(DataFolder, true);
			Directory.CreateDirectory(DataFolder);
			EngineLoop.Reset();
			Environment.SetEnvironmentVariable("GAME_DEVICE_ID", device);
			Host.Program.LoadFirstScene();
			for (int i = 0; i < 600 && UnityEngine.Object.FindObjectOfType<LoadingScreen>() != null; i++)
				EngineLoop.Frame();
			EngineLoop.Frames(60);
			return UnityEngine.Object.FindObjectOfType<AirlineTycoonInstaller>().Container;
		}
	}
}
