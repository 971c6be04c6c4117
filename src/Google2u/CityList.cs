/*
 * Holds the airports as a singleton table, one row per city. Each level-indexed column holds
 * exactly three comma-separated values, one per airport level, and PartsId lists part ids split by
 * '|'. UnlockAfterLevel never falls from one row to the next, running 1, 1, 2, 3, 4, 5.
 */
using System.Collections.Generic;

namespace Google2u
{
	public sealed class CityList : IGoogle2uDB
	{
		public static CityList Instance
		{
			get { return NestedCityList.instance; }
		}

		public List<CityListRow> Rows = new List<CityListRow>();

		private class NestedCityList
		{
			internal static readonly CityList instance = new CityList();
		}

		private CityList()
		{
			// Regions: 1 America, 2 Europe, 3 Asia; the per-level lists are indexed by level (COSTlvl[0] buys the airport).
			// ID, Id, Name, Latitude, Longitude, CityPrefab, FlagIndex, DemandQuest, PartsId, Region, POPlvl, COSTlvl, TIMElvl, TERMlvl, UnlockAfterLevel
			Rows.Add(new CityListRow("S1", "1", "ATM_GENERAL_CITY_1", "48.86", "2.35", "EU_Airport", "0", "1", "1|2", "2", "40,60,80", "0,200,400", "0,30,60", "2,3,4", "1"));
			// COSTlvl[0] buys the airport. City 1 has 0 there and city 2 has 150. The default save
			// starts in city 1 and owns only it.
			Rows.Add(new CityListRow("S2", "2", "ATM_GENERAL_CITY_2", "51.51", "-0.13", "EU_Airport", "1", "1", "1|2", "2", "40,60,80", "150,200,400", "0,30,60", "2,3,4", "1"));
			Rows.Add(new CityListRow("S3", "3", "ATM_GENERAL_CITY_3", "52.52", "13.40", "EU_Airport", "2", "1", "2|3", "2", "50,70,90", "200,250,500", "0,40,80", "2,3,4", "2"));
			// The first cost is not always the lowest. For cities 4 and 5, COSTlvl[0] (400 and
			// 450) is above COSTlvl[1] (300). The first TIMElvl entry is 0 on every row.
			Rows.Add(new CityListRow("S4", "4", "ATM_GENERAL_CITY_4", "40.71", "-74.01", "NA_Airport", "3", "1", "3|4", "1", "80,110,140", "400,300,600", "0,60,120", "2,3,4", "3"));
			Rows.Add(new CityListRow("S5", "5", "ATM_GENERAL_CITY_5", "43.65", "-79.38", "NA_Airport", "4", "1", "1|3", "1", "60,80,100", "450,300,600", "0,60,120", "2,3,4", "4"));
			// City 6 gives a single part id with no '|', so its _PartsId holds one entry.
			Rows.Add(new CityListRow("S6", "6", "ATM_GENERAL_CITY_6", "35.68", "139.69", "AS_Airport", "5", "1", "4", "3", "100,140,180", "600,400,800", "0,90,180", "2,3,4", "5"));
		}
	}
}
