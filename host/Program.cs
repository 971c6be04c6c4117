using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Zenject;
using Zenrorel.AirlineTycoon.Configs;
using Zenrorel.AirlineTycoon.Installers;
using Zenrorel.AirlineTycoon.Views.Components;
using Zenrorel.AirlineTycoon.Views.Scenes;

namespace Host
{
	/// <summary>
	/// Does the engine's part: builds the root objects of the first scene, registers what the "Game" scene
	/// builds, then runs frames at the game's frame rate until Application.Quit().
	/// An empty line on standard input presses the back key; Ctrl+C pauses and quits the game.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			ConcurrentQueue<Action> input = new ConcurrentQueue<Action>();
			Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e)
			{
				e.Cancel = true;
				input.Enqueue(delegate
				{
					EngineLoop.SendApplicationPause(true);
					Application.Quit();
				});
			};
			Thread reader = new Thread(delegate()
			{
				string line;
				while ((line = Console.ReadLine()) != null)
				{
					if (line.Length == 0)
						input.Enqueue(delegate { EngineLoop.PressKey(KeyCode.Escape); });
				}
			});
			reader.IsBackground = true;
			reader.Start();

			LoadFirstScene();
			Stopwatch clock = Stopwatch.StartNew();
			double next = 0;
			while (!EngineLoop.QuitRequested)
			{
				Action action;
				while (input.TryDequeue(out action))
					action();
				EngineLoop.Frame();
				next += Time.deltaTime;
				int wait = (int)((next - clock.Elapsed.TotalSeconds) * 1000);
				if (wait > 0)
					Thread.Sleep(wait);
			}
		}

		/// <summary>
		/// The first scene: the loading screen and the splash, whose PreLoading loads "Game".
		/// </summary>
		public static void LoadFirstScene()
		{
			EngineLoop.RegisterScene("Game", BuildGameScene);
			new GameObject("LoadingScreen").AddComponent<LoadingScreen>();
			new GameObject("PreLoading").AddComponent<PreLoading>();
		}

		/// <summary>
		/// The "Game" scene: the canvas, and the composition root with the installer and its config. The
		/// config's prefabs sit under an inactive object, as prefab assets that are not in the scene; the two
		/// lists whose cell prefab is typed as the base cell get the config's cell prefab, as the editor wires them.
		/// The parts that only prefabs hold are placed in them: the gift icon on the welcome screen, the calendar
		/// icon on the HUD, and in the language panel one item for each locale whose strings ship.
		/// </summary>
		private static void BuildGameScene()
		{
			GameObject context = new GameObject("SceneContext");
			context.SetActive(false);
			AirlineTycoonInstaller installer = context.AddComponent<AirlineTycoonInstaller>();
			UnityEngine.Object.DestroyImmediate(installer.GameConfig.gameObject);
			GameObject assets = new GameObject("Config");
			assets.SetActive(false);
			assets.transform.SetParent(context.transform, false);
			AirlineTycoonConfig config = assets.AddComponent<AirlineTycoonConfig>();
			config.screenCanvas = new GameObject("Canvas").transform;
			config.gameScene = new GameObject("GameScene").transform;
			config.ManageStaffPanel.cellViewPrefab = config.CrewListItem;
			config.FriendsPanel.cellViewPrefab = config.FriendListItem;
			Place<VideoGiftIcon>(config.welcomeScreenPrefab);
			Place<CalendarIcon>(config.HUDPrefab);
			foreach (string strings in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Languages"), "*.txt").OrderBy(file => file))
				Place<LanguageItem>(config.LanguagePanel).id = Path.GetFileNameWithoutExtension(strings);
			installer.GameConfig = config;
			context.AddComponent<CompositionRoot>();
			context.SetActive(true);
		}

		// A component on an object of its own under the prefab, as the editor places it.
		private static T Place<T>(Component prefab) where T : MonoBehaviour
		{
			GameObject placed = new GameObject(typeof(T).Name);
			placed.transform.SetParent(prefab.transform, false);
			return placed.AddComponent<T>();
		}
	}
}
