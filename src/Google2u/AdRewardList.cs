/*
 * Holds the ad reward table as a process-wide singleton. The nested holder's static field builds
 * one AdRewardList when the runtime initializes that class, and the constructor adds the rows in
 * order. Rows is a public, mutable list shared by every caller.
 */
using System.Collections.Generic;

namespace Google2u
{
	public sealed class AdRewardList : IGoogle2uDB
	{
		public static AdRewardList Instance
		{
			get { return NestedAdRewardList.instance; }
		}

		public List<AdRewardListRow> Rows = new List<AdRewardListRow>();

		private class NestedAdRewardList
		{
			internal static readonly AdRewardList instance = new AdRewardList();
		}

		private AdRewardList()
		{
			// One row per player level.
			// ID, Id, SCBracket, HCBracket
			Rows.Add(new AdRewardListRow("S1", "1", "50,100", "1,2"));
			// Each bracket is two comma-separated numbers, and neither number falls from one row
			// to the next. For example, row 5 has "200,300" for soft currency and "3,5" for hard
			// currency.
			Rows.Add(new AdRewardListRow("S2", "2", "80,150", "1,3"));
			Rows.Add(new AdRewardListRow("S3", "3", "120,200", "2,3"));
			Rows.Add(new AdRewardListRow("S4", "4", "150,250", "2,4"));
			Rows.Add(new AdRewardListRow("S5", "5", "200,300", "3,5"));
			Rows.Add(new AdRewardListRow("S6", "6", "250,350", "3,5"));
			Rows.Add(new AdRewardListRow("S7", "7", "300,400", "4,6"));
			Rows.Add(new AdRewardListRow("S8", "8", "350,450", "4,6"));
			Rows.Add(new AdRewardListRow("S9", "9", "400,500", "5,7"));
			Rows.Add(new AdRewardListRow("S10", "10", "450,550", "5,7"));
		}
	}
}
