/*
 * Parses one airport row from strings into typed fields. Scalars are trimmed or parsed with
 * invariant culture. '|' columns become lists of trimmed strings, and the four per-level columns
 * become integer lists split on commas. A value that fails to parse logs an error and is stored as
 * 0, so a bad entry in a level list still keeps its slot. The first constructor argument is not
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Google2u
{
	[System.Serializable]
	public class CityListRow : IGoogle2uRow
	{
		public string _Id;
		public string _Name;
		public float _Latitude;
		public float _Longitude;
		public string _CityPrefab;
		public int _FlagIndex;
		public int _DemandQuest;
		/// <summary>
		/// The list fields start empty, so a column with no entries leaves an empty list, never
		/// null.
		/// </summary>
		public List<string> _PartsId = new List<string>();
		public int _Region;
		public List<int> _POPlvl = new List<int>();
		public List<int> _COSTlvl = new List<int>();
		public List<int> _TIMElvl = new List<int>();
		public List<int> _TERMlvl = new List<int>();
		public int _UnlockAfterLevel;

		public CityListRow(string __GOOGLEFU_ID, string __Id, string __Name, string __Latitude, string __Longitude, string __CityPrefab, string __FlagIndex, string __DemandQuest, string __PartsId, string __Region, string __POPlvl, string __COSTlvl, string __TIMElvl, string __TERMlvl, string __UnlockAfterLevel)
		{
			_Id = __Id.Trim();
			_Name = __Name.Trim();
			// Invariant culture reads the dot as the decimal separator whatever the device locale,
			// so "-0.13" parses the same everywhere.
			if (!float.TryParse(__Latitude, NumberStyles.Any, CultureInfo.InvariantCulture, out _Latitude))
				Debug.LogError("Failed To Convert _Latitude string: " + __Latitude + " to float");
			if (!float.TryParse(__Longitude, NumberStyles.Any, CultureInfo.InvariantCulture, out _Longitude))
				Debug.LogError("Failed To Convert _Longitude string: " + __Longitude + " to float");
			_CityPrefab = __CityPrefab.Trim();
			if (!int.TryParse(__FlagIndex, NumberStyles.Any, CultureInfo.InvariantCulture, out _FlagIndex))
				Debug.LogError("Failed To Convert _FlagIndex string: " + __FlagIndex + " to int");
			if (!int.TryParse(__DemandQuest, NumberStyles.Any, CultureInfo.InvariantCulture, out _DemandQuest))
				Debug.LogError("Failed To Convert _DemandQuest string: " + __DemandQuest + " to int");
			// RemoveEmptyEntries drops empty pieces, so "" gives no part ids and "1||2" gives two,
			// each trimmed of spaces.
			foreach (string value in __PartsId.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
				_PartsId.Add(value.Trim());
			if (!int.TryParse(__Region, NumberStyles.Any, CultureInfo.InvariantCulture, out _Region))
				Debug.LogError("Failed To Convert _Region string: " + __Region + " to int");
			// Splitting drops empty pieces, so "40,,80" gives two levels and moves 80 to index 1,
			// shifting every later level.
			foreach (string value in __POPlvl.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
			{
				int parsed;
				if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
					Debug.LogError("Failed To Convert _POPlvl string: " + value + " to int");
				// parsed is 0 here when TryParse failed and is added anyway: "40,x,80" yields [40,
				// 0, 80], keeping 80 at index 2.
				_POPlvl.Add(parsed);
			}
			foreach (string value in __COSTlvl.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
			{
				int parsed;
				if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
					Debug.LogError("Failed To Convert _COSTlvl string: " + value + " to int");
				_COSTlvl.Add(parsed);
			}
			foreach (string value in __TIMElvl.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
			{
				int parsed;
				if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
					Debug.LogError("Failed To Convert _TIMElvl string: " + value + " to int");
				_TIMElvl.Add(parsed);
			}
			foreach (string value in __TERMlvl.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
			{
				int parsed;
				if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
					Debug.LogError("Failed To Convert _TERMlvl string: " + value + " to int");
				_TERMlvl.Add(parsed);
			}
			if (!int.TryParse(__UnlockAfterLevel, NumberStyles.Any, CultureInfo.InvariantCulture, out _UnlockAfterLevel))
				Debug.LogError("Failed To Convert _UnlockAfterLevel string: " + __UnlockAfterLevel + " to int");
		}
	}
}
