/*
 * Holds facility levels as a singleton table, built once through the nested holder's static field.
 * It has three rows per facility Type, levels 1 to 3, listed in Type order.
 */
using System.Collections.Generic;

namespace Google2u
{
	public sealed class FacilityList : IGoogle2uDB
	{
		public static FacilityList Instance
		{
			get { return NestedFacilityList.instance; }
		}

		public List<FacilityListRow> Rows = new List<FacilityListRow>();

		private class NestedFacilityList
		{
			internal static readonly FacilityList instance = new FacilityList();
		}

		private FacilityList()
		{
			// Type 1 office, 2 map, 3 hangar; Cost and UpgradeTime reach that level.
			// ID, Id, Type, Level, Cost, Capacity, UpgradeTime
			Rows.Add(new FacilityListRow("S1", "1", "1", "1", "0,0", "3", "0"));
			// Cost and UpgradeTime are what reaching this row's level takes. Office level 2 needs
			// "0,300" and 30, level 3 needs "0,800" and 90, and every level 1 row has "0,0" and 0.
			Rows.Add(new FacilityListRow("S2", "2", "1", "2", "0,300", "4", "30"));
			Rows.Add(new FacilityListRow("S3", "3", "1", "3", "0,800", "6", "90"));
			Rows.Add(new FacilityListRow("S4", "4", "2", "1", "0,0", "2", "0"));
			Rows.Add(new FacilityListRow("S5", "5", "2", "2", "0,300", "4", "30"));
			Rows.Add(new FacilityListRow("S6", "6", "2", "3", "0,800", "6", "90"));
			// The hangar's capacity grows 2, 3, 4, against 2, 4, 6 for the map, and its top level
			// costs more, at "0,1000" and 120.
			Rows.Add(new FacilityListRow("S7", "7", "3", "1", "0,0", "2", "0"));
			Rows.Add(new FacilityListRow("S8", "8", "3", "2", "0,400", "3", "45"));
			Rows.Add(new FacilityListRow("S9", "9", "3", "3", "0,1000", "4", "120"));
		}
	}
}
