using System;
using System.Collections.Generic;
using System.IO;
using Google2u;
using UnityEngine;
using Xunit;
using Zenject;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Data;
using Zenrorel.AirlineTycoon.Installers;
using Zenrorel.AirlineTycoon.Models;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.Views.HUD;
using Zenrorel.AirlineTycoon.Views.Panels;
using Zenrorel.AirlineTycoon.Views.Screens;

namespace Game.Tests
{
	// Boots the game as the host does, running frames without waiting. The save's paths are fixed once per
	// process (as persistentDataPath is on a device), so every boot uses one data folder, emptied for a fresh game.
	// Also the few steps and looks the job tests share.
	public static class Boot
	{
		public static readonly string DataFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

		static Boot()
		{
			Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataFolder);
		}

		// A game on an empty data folder, or on what the last game left there; up to the end of its start-up.
		// Above level 1, the game is started again on its save given the reward points of the level, past the tutorial.
		public static DiContainer Game(bool fresh = true, string device = "device-1", int level = 1)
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
			if (level > 1)
			{
				PlayerSaveGame save = new PlayerSaveGame();
				bool done = false;
				save.Load(delegate { done = true; });
				while (!done)
					EngineLoop.Frame();
				save.RewardLeaderboard = GameConfig.Instance.Rows[0]._RevenueLVL[level - 1];
				save.TutoEnabled = false;
				done = false;
				save.Save(delegate { done = true; });
				while (!done)
					EngineLoop.Frame();
				return Game(false, device);
			}
			return UnityEngine.Object.FindObjectOfType<AirlineTycoonInstaller>().Container;
		}

		// The texts of the system messages on screen, oldest first.
		public static List<string> Messages(DiContainer game)
		{
			List<string> texts = new List<string>();
			foreach (SystemMessage message in game.Resolve<SystemMessageMediator>().messageLabel.transform.parent.GetComponentsInChildren<SystemMessage>())
				texts.Add(message.label.text);
			return texts;
		}

		// The city's airport on a map.
		public static MapAirport Airport(MapComponent map, string cityId)
		{
			return Assert.Single(map.airportsContent.GetComponentsInChildren<MapAirport>(true), airport => airport.Data != null && airport.Data.City.Id == cityId);
		}

		// The welcome screen's take-off steps up to the itinerary's take-off button, for the city.
		public static void ChooseDestination(DiContainer game, string cityId)
		{
			game.Resolve<WelcomeScreen>().ShowPlaneConfigPanel();
			game.Resolve<PlaneBoardingPanel>().ShowNextPanel();
			ItinaryPanel itinary = game.Resolve<ItinaryPanel>();
			Airport(itinary.map, cityId).OnClick();
			itinary.OnTakeOffButton();
		}

		// London's airport bought.
		public static void BuyLondon(PlayerModel player)
		{
			player.SelectedCityId = "2";
			Assert.Equal(ServiceResult.Success, player.UnlockCity());
		}

		// London bought and the current airplane flying there.
		public static PlayerAirplaneVO FlyToLondon(PlayerModel player)
		{
			BuyLondon(player);
			Assert.Equal(ServiceResult.Success, player.StartFlight(player.GetFlightInfosForCity("2")));
			return player.GetCurrentPlayerAirplane();
		}
	}
}
