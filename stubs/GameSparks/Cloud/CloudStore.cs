// Stand-in for the game's server (no GameSparks SDK type): its store, files in GAME_DATA_DIR/server/ (players.json, promocodes.txt).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using GameSparks.Core;
using UnityEngine;

namespace GameSparks.Cloud
{
	public static class CloudStore
	{
		public static string Folder
		{
			get { return Path.Combine(Application.persistentDataPath, "server"); }
		}

		private static string PlayersFile
		{
			get { return Path.Combine(Folder, "players.json"); }
		}

		// Players by device id.
		public static Dictionary<string, PlayerRecord> LoadPlayers()
		{
			if (!File.Exists(PlayersFile))
				return new Dictionary<string, PlayerRecord>();
			return JsonSerializer.Deserialize<Dictionary<string, PlayerRecord>>(File.ReadAllText(PlayersFile));
		}

		public static void SavePlayers(Dictionary<string, PlayerRecord> players)
		{
			Directory.CreateDirectory(Folder);
			File.WriteAllText(PlayersFile, JsonSerializer.Serialize(players, new JsonSerializerOptions { WriteIndented = true }));
		}

		// One "CODE=reward" a line, the reward being the resource amounts the game adds, by resource index: "WELCOME=10,500".
		// No file: no code. Codes match whatever their case.
		public static Dictionary<string, List<int>> LoadPromoCodes()
		{
			Dictionary<string, List<int>> codes = new Dictionary<string, List<int>>(StringComparer.OrdinalIgnoreCase);
			string file = Path.Combine(Folder, "promocodes.txt");
			if (!File.Exists(file))
				return codes;
			foreach (string line in File.ReadAllLines(file))
			{
				int separator = line.IndexOf('=');
				if (separator < 0)
					continue;
				List<int> resources = new List<int>();
				foreach (string amount in line.Substring(separator + 1).Split(','))
					resources.Add(int.Parse(amount.Trim()));
				codes[line.Substring(0, separator).Trim()] = resources;
			}
			return codes;
		}

		// A copy made of plain values only: Dictionary<string, object>, List<object>, string, bool, numbers, null.
		// GSData and the JSON elements read back from the store become plain too.
		public static object Plain(object value)
		{
			if (value is GSData)
				return Plain(((GSData)value).BaseData);
			if (value is JsonElement)
				return FromJson((JsonElement)value);
			if (value is IDictionary<string, object>)
			{
				Dictionary<string, object> copy = new Dictionary<string, object>();
				foreach (KeyValuePair<string, object> pair in (IDictionary<string, object>)value)
					copy[pair.Key] = Plain(pair.Value);
				return copy;
			}
			if (value is IEnumerable && !(value is string))
			{
				List<object> copy = new List<object>();
				foreach (object item in (IEnumerable)value)
					copy.Add(Plain(item));
				return copy;
			}
			return value;
		}

		private static object FromJson(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> data = new Dictionary<string, object>();
					foreach (JsonProperty property in element.EnumerateObject())
						data[property.Name] = FromJson(property.Value);
					return data;
				case JsonValueKind.Array:
					List<object> list = new List<object>();
					foreach (JsonElement item in element.EnumerateArray())
						list.Add(FromJson(item));
					return list;
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					long integer;
					return element.TryGetInt64(out integer) ? (object)integer : element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}
