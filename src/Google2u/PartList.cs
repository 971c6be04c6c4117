/*
 * Holds the four parts as one table, built once and shared through Instance, with Rows in the
 * order below. Category parses to 1 for parts 1 and 2, to 2 for part 3 and to 3 for part 4.
 */
using System.Collections.Generic;

namespace Google2u
{
	public sealed class PartList : IGoogle2uDB
	{
		public static PartList Instance
		{
			get { return NestedPartList.instance; }
		}

		public List<PartListRow> Rows = new List<PartListRow>();

		private class NestedPartList
		{
			internal static readonly PartList instance = new PartList();
		}

		private PartList()
		{
			// Categories 1 to 3 index GameConfig PartChance.
			// ID, Id, Description, Category
			Rows.Add(new PartListRow("S1", "1", "ATM_GENERAL_PART_1", "1"));
			Rows.Add(new PartListRow("S2", "2", "ATM_GENERAL_PART_2", "1"));
			Rows.Add(new PartListRow("S3", "3", "ATM_GENERAL_PART_3", "2"));
			Rows.Add(new PartListRow("S4", "4", "ATM_GENERAL_PART_4", "3"));
		}
	}
}
