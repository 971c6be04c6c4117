/*
 * Parses the starting save from strings. Resources becomes an integer list split on commas, and
 * StartingCity a trimmed string. Items, Parts, Cities, Staff and Airplanes become lists of trimmed
 * strings split on '|'. Their pieces are not split further, so an item "1,2" stays one string for
 * later code to read. A resource that fails to parse logs an error and is kept as 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Google2u
{
	[System.Serializable]
	public class DefaultSaveGameRow : IGoogle2uRow
	{
		public List<int> _Resources = new List<int>();
		public string _StartingCity;
		public List<string> _Items = new List<string>();
		public List<string> _Parts = new List<string>();
		public List<string> _Cities = new List<string>();
		public List<string> _Staff = new List<string>();
		public List<string> _Airplanes = new List<string>();

		public DefaultSaveGameRow(string __GOOGLEFU_ID, string __Resources, string __StartingCity, string __Items, string __Parts, string __Cities, string __Staff, string __Airplanes)
		{
			// For the default row, "20,1000" yields [20, 1000], which the table's comment names as
			// hard then soft currency.
			foreach (string value in __Resources.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
			{
				int parsed;
				if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
					Debug.LogError("Failed To Convert _Resources string: " + value + " to int");
				_Resources.Add(parsed);
			}
			_StartingCity = __StartingCity.Trim();
			// Empty pieces are dropped, so an empty column gives an empty list and "1,2|6,1" gives
			// ["1,2", "6,1"].
			foreach (string value in __Items.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
				_Items.Add(value.Trim());
			foreach (string value in __Parts.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
				_Parts.Add(value.Trim());
			foreach (string value in __Cities.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
				_Cities.Add(value.Trim());
			foreach (string value in __Staff.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
				_Staff.Add(value.Trim());
			foreach (string value in __Airplanes.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
				_Airplanes.Add(value.Trim());
		}
	}
}
