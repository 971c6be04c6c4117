/*
 * Turns one facility sheet row, given as strings, into typed fields. The id is trimmed, while
 * Type, Level, Capacity and UpgradeTime are parsed as invariant-culture integers and Cost is split
 * on commas into a list. A value that fails to parse is logged through the engine's error log and
 * left as 0, so construction never stops on bad data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Google2u
{
	[System.Serializable]
	public class FacilityListRow : IGoogle2uRow
	{
		public string _Id;
		public int _Type;
		public int _Level;
		public List<int> _Cost = new List<int>();
		public int _Capacity;
		public int _UpgradeTime;

		public FacilityListRow(string __GOOGLEFU_ID, string __Id, string __Type, string __Level, string __Cost, string __Capacity, string __UpgradeTime)
		{
			_Id = __Id.Trim();
			if (!int.TryParse(__Type, NumberStyles.Any, CultureInfo.InvariantCulture, out _Type))
				Debug.LogError("Failed To Convert _Type string: " + __Type + " to int");
			if (!int.TryParse(__Level, NumberStyles.Any, CultureInfo.InvariantCulture, out _Level))
				Debug.LogError("Failed To Convert _Level string: " + __Level + " to int");
			// RemoveEmptyEntries means an empty Cost cell gives an empty list, and "0,300" gives
			// [0, 300].
			foreach (string value in __Cost.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
			{
				int parsed;
				if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
					Debug.LogError("Failed To Convert _Cost string: " + value + " to int");
				_Cost.Add(parsed);
			}
			if (!int.TryParse(__Capacity, NumberStyles.Any, CultureInfo.InvariantCulture, out _Capacity))
				Debug.LogError("Failed To Convert _Capacity string: " + __Capacity + " to int");
			if (!int.TryParse(__UpgradeTime, NumberStyles.Any, CultureInfo.InvariantCulture, out _UpgradeTime))
				Debug.LogError("Failed To Convert _UpgradeTime string: " + __UpgradeTime + " to int");
		}
	}
}
