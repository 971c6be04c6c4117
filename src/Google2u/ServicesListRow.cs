/*
 * Builds one service from its sheet row. The id, prefab and name are trimmed, Type and BaseQuality
 * are parsed as invariant-culture integers, and BaseCost is split on commas into an integer list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Google2u
{
	[System.Serializable]
	public class ServicesListRow : IGoogle2uRow
	{
		public string _Id;
		public int _Type;
		public int _BaseQuality;
		public List<int> _BaseCost = new List<int>();
		public string _ServicePrefab;
		public string _Name;

		public ServicesListRow(string __GOOGLEFU_ID, string __Id, string __Type, string __BaseQuality, string __BaseCost, string __ServicePrefab, string __Name)
		{
			_Id = __Id.Trim();
			if (!int.TryParse(__Type, NumberStyles.Any, CultureInfo.InvariantCulture, out _Type))
				Debug.LogError("Failed To Convert _Type string: " + __Type + " to int");
			if (!int.TryParse(__BaseQuality, NumberStyles.Any, CultureInfo.InvariantCulture, out _BaseQuality))
				Debug.LogError("Failed To Convert _BaseQuality string: " + __BaseQuality + " to int");
			// An empty BaseCost cell gives an empty list. A piece that fails to parse is logged
			// and still added as 0, so "0,2" gives [0, 2] and "0,x" gives [0, 0].
			foreach (string value in __BaseCost.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
			{
				int parsed;
				if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
					Debug.LogError("Failed To Convert _BaseCost string: " + value + " to int");
				_BaseCost.Add(parsed);
			}
			_ServicePrefab = __ServicePrefab.Trim();
			_Name = __Name.Trim();
		}
	}
}
