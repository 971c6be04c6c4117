/*
 * Holds the five referral rewards as one table, built once and shared through Instance. The rows
 * alternate between a one-number reward such as [3] and a two-number reward such as [0, 300], with
 * the comma list split by ReferralListRow.
 */
using System.Collections.Generic;

namespace Google2u
{
	public sealed class ReferralList : IGoogle2uDB
	{
		public static ReferralList Instance
		{
			get { return NestedReferralList.instance; }
		}

		public List<ReferralListRow> Rows = new List<ReferralListRow>();

		private class NestedReferralList
		{
			internal static readonly ReferralList instance = new ReferralList();
		}

		private ReferralList()
		{
			// One reward per referred friend, in order.
			// ID, Id, CurrencyReward
			Rows.Add(new ReferralListRow("S1", "1", "3"));
			Rows.Add(new ReferralListRow("S2", "2", "0,300"));
			Rows.Add(new ReferralListRow("S3", "3", "5"));
			Rows.Add(new ReferralListRow("S4", "4", "0,600"));
			Rows.Add(new ReferralListRow("S5", "5", "10"));
		}
	}
}
