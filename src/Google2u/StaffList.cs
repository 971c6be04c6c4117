/*
 * Holds the six staff members as one table, built once and shared through Instance, with Rows in
 * the order below. Every row has three entries in each of XPlvl, QLTYlvl, COSTlvl and ENERGYlvl,
 * so valid level indexes run from 0 to 2. UnlockAfterLevel rises 1, 1, 2, 2, 3, 4 down the list,
 * and every row is Available with XPBase 0.
 */
using System.Collections.Generic;

namespace Google2u
{
	public sealed class StaffList : IGoogle2uDB
	{
		public static StaffList Instance
		{
			get { return NestedStaffList.instance; }
		}

		public List<StaffListRow> Rows = new List<StaffListRow>();

		private class NestedStaffList
		{
			internal static readonly StaffList instance = new StaffList();
		}

		private StaffList()
		{
			// Type 1 pilot, 2 crew; the per-level lists are indexed by level.
			// ID, Id, Name, Type, Cost, UnlockAfterLevel, StaffPrefab, XPlvl, QLTYlvl, COSTlvl, ENERGYlvl, Available, XPBase
			Rows.Add(new StaffListRow("S1", "1", "ATM_GENERAL_STAFF_1", "1", "0,100", "1", "Pilot_1", "0,40,100", "10,14,18", "5,6,7", "5,6,7", "True", "0"));
			Rows.Add(new StaffListRow("S2", "2", "ATM_GENERAL_STAFF_2", "2", "0,100", "1", "Crew_1", "0,40,100", "10,14,18", "5,6,7", "5,6,7", "True", "0"));
			Rows.Add(new StaffListRow("S3", "3", "ATM_GENERAL_STAFF_3", "1", "0,250", "2", "Pilot_2", "0,40,100", "14,18,22", "7,8,9", "6,7,8", "True", "0"));
			Rows.Add(new StaffListRow("S4", "4", "ATM_GENERAL_STAFF_4", "2", "0,250", "2", "Crew_2", "0,40,100", "14,18,22", "7,8,9", "6,7,8", "True", "0"));
			Rows.Add(new StaffListRow("S5", "5", "ATM_GENERAL_STAFF_5", "1", "0,500", "3", "Pilot_3", "0,60,150", "18,24,30", "9,10,12", "7,8,9", "True", "0"));
			Rows.Add(new StaffListRow("S6", "6", "ATM_GENERAL_STAFF_6", "2", "0,600", "4", "Crew_3", "0,60,150", "18,24,30", "9,10,12", "7,8,9", "True", "0"));
		}
	}
}
