/*
 * Tests the save-data layer: a round trip through XMLDataSerializer, the server saver
 * GameSparksData against a local HTTP page used for its internet check, the prefs saver's save
 * time, and PlayerDataManager choosing between two savers by their "ts" keys. The assembly
 * attribute turns off xUnit's parallel runs for the whole assembly, so tests that share
 * environment variables, Boot.DataFolder and the EngineLoop don't overlap.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using AirlineTycoon;
using UnityEngine;
using Xunit;
using Zendenor;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	// The save-data layer that the save and reload of progress rest on.
	public class SaveDataTests
	{
		/// <summary>
		/// An in-memory saver whose UpdateTime is its "ts" value, or 0 when absent. Load always
		/// succeeds at once, and Save counts its calls before answering true.
		/// </summary>
		class FirstSaver : DataObject, IPlayerData
		{
			public double UpdateTime { get { return ContainsKey("ts") ? GetDouble("ts").Value : 0; } }
			public int SaveRate { get; set; }
			public int Saves;
			public void Load(Action<bool> callback) { callback(true); }
			public void Save(Action<bool> callback) { Saves++; callback(true); }
		}

		/// <summary>
		/// A separate type, so the manager's two type arguments differ.
		/// </summary>
		class SecondSaver : FirstSaver
		{
		}

		[Fact]
		public void XmlSerializerReadsBackNestedObjectsAndLists()
		{
			DataObject child = new DataObject();
			// The Add methods return the object, so the calls chain.
			child.AddString("name", "Paris Nord").AddIntList("ids", new List<int> { 1, -2, 3 });
			DataObject data = new DataObject();
			data.AddDataObject("child", child)
				.AddDataObjectList("children", new List<IDataObject> { child, new DataObject().AddBoolean("on", true) })
				.AddStringList("names", new List<string> { "x", "y z", "R&D \"2\"" })
				.AddFloatList("rates", new List<float> { 0.5f, 2.25f })
				.AddInt("level", 7).AddDouble("ts", 1234567890.5).AddBoolean("paid", false)
				.AddString("note", "Tom & Jerry's <\"Jet\">\tC:\\Air\r\n").AddDate("since", new System.DateTime(2026, 12, 18, 15, 10, 4));

			XMLDataSerializer serializer = new XMLDataSerializer();
			serializer.Serialize(data);
			// Deserializes the text of a fresh serialization, so the assertions read only what
			// survived the XML.
			IDataObject back = serializer.Deserialize(serializer.Serialize(data));

			Assert.Equal("Paris Nord", back.GetDataObject("child").GetString("name"));
			Assert.Equal(new List<int> { 1, -2, 3 }, back.GetDataObject("child").GetIntList("ids"));
			Assert.Equal(2, back.GetDataObjectList("children").Count);
			// The second list entry keeps its own keys, apart from the shared child.
			Assert.True(back.GetDataObjectList("children")[1].GetBoolean("on").Value);
			Assert.Equal(new List<string> { "x", "y z", "R&D \"2\"" }, back.GetStringList("names"));
			Assert.Equal(new List<float> { 0.5f, 2.25f }, back.GetFloatList("rates"));
			Assert.Equal(7, back.GetInt("level").Value);
			Assert.Equal(1234567890.5, back.GetDouble("ts").Value);
			Assert.False(back.GetBoolean("paid").Value);
			Assert.Equal("Tom & Jerry's <\"Jet\">\tC:\\Air\r\n", back.GetString("note"));
			Assert.Equal(new System.DateTime(2026, 12, 18, 15, 10, 4), back.GetDate("since").Value);
		}

		[Fact]
		public void TheServerSaverRunsASaveAskedBeforeTheSignInAndAnswersOneWithinItsRate()
		{
			// A page for the internet check, on a port found free, and a new device not signed in yet.
			System.Net.Sockets.TcpListener free = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
			// Port 0 lets the system pick a free port. It is read and the socket stopped, so
			// HttpListener can bind it.
			free.Start();
			string url = "http://localhost:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
			free.Stop();
			HttpListener page = new HttpListener();
			page.Prefixes.Add(url);
			page.Start();
			// Answers each request with an empty response. Once the listener is stopped,
			// GetContext throws and the loop ends.
			ThreadPool.QueueUserWorkItem(delegate { try { while (true) page.GetContext().Response.Close(); } catch (Exception) { } });
			// Points the saver's internet check at the local page.
			Environment.SetEnvironmentVariable("GAME_INTERNET_CHECK_URL", url);
			// Deleting the data folder makes this device one that has never signed in.
			if (Directory.Exists(Boot.DataFolder))
				Directory.Delete(Boot.DataFolder, true);
			EngineLoop.Reset();
			try
			{
				List<string> answers = new List<string>();
				GameSparksData data = new GameSparksData();
				// Load fails before the sign-in, hence "load False" first.
				data.Load(delegate(bool success) { answers.Add("load " + success); });
				// A save asked before the sign-in waits and is answered true once the device
				// request below has signed in.
				data.Save(delegate(bool success) { answers.Add("save " + success); });
				new GameSparksDeviceAuthenticationServerRequest().Send(delegate { });
				// Five frames let the sign-in and the held save complete.
				EngineLoop.Frames(5);
				// A second save within the save rate is answered true.
				data.Save(delegate(bool success) { answers.Add("again " + success); });

				Assert.Equal(new List<string> { "load False", "save True", "again True" }, answers);
			}
			finally
			{
				// Clears the variable and stops the page, even when an assertion fails.
				Environment.SetEnvironmentVariable("GAME_INTERNET_CHECK_URL", null);
				page.Stop();
			}
		}

		[Fact]
		public void ThePrefsSaverKeepsItsExactSaveTime()
		{
			// The prefs saver writes under the data folder, which must exist.
			Directory.CreateDirectory(Boot.DataFolder);
			UnityPlayerPrefsData prefs = new UnityPlayerPrefsData();
			double before = Zendenor.DateTime.GetUTCTimeInSeconds();
			prefs.Save(delegate { });
			// The saved time lies between the times read before and after the save.
			Assert.InRange(prefs.UpdateTime, before, Zendenor.DateTime.GetUTCTimeInSeconds());
		}

		[Fact]
		public void PlayerDataManagerReadsTheNewerSaverAndWritesToBoth()
		{
			PlayerDataManager<FirstSaver, SecondSaver> manager = new PlayerDataManager<FirstSaver, SecondSaver>();
			// A write on the manager goes to both savers.
			manager.AddInt("coins", 10);
			Assert.Equal(10, manager.OnlineServer.GetInt("coins").Value);
			Assert.Equal(10, manager.LocalServer.GetInt("coins").Value);

			manager.LocalServer.AddDouble("ts", 100);
			manager.OnlineServer.AddDouble("ts", 200);
			manager.OnlineServer.Remove("coins");
			manager.OnlineServer.AddInt("coins", 25);
			// The online "ts" of 200 beats the local 100, so reads come from the online saver: 25.
			Assert.Equal(25, manager.GetInt("coins").Value);

			manager.LocalServer.Remove("ts");
			manager.LocalServer.AddDouble("ts", 300);
			// With the local "ts" at 300 the local saver is newer, and the read returns its 10.
			Assert.Equal(10, manager.GetInt("coins").Value);

			bool saved = false;
			// Both savers answer at once, so the callback has run before the next line.
			manager.Save(delegate(bool success) { saved = success; });
			Assert.True(saved);
			Assert.Equal(1, ((FirstSaver)manager.LocalServer).Saves);
			// One save call reaches each saver exactly once.
			Assert.Equal(1, ((FirstSaver)manager.OnlineServer).Saves);
		}
	}
}
