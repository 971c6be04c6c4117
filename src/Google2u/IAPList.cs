/*
 * Holds the six purchase packs as one shared table. The nested class's static field builds it
 * once, no later than the first read of Instance. Rows is a public, mutable list kept in the order
 * added, so index 0 is the 0.99 pack. Each row is passed its cells as strings.
 */
using System.Collections.Generic;

namespace Google2u
{
	public sealed class IAPList : IGoogle2uDB
	{
		public static IAPList Instance
		{
			get { return NestedIAPList.instance; }
		}

		public List<IAPListRow> Rows = new List<IAPListRow>();

		private class NestedIAPList
		{
			internal static readonly IAPList instance = new IAPList();
		}

		/// <summary>
		/// BonusPercent rises by 10 per pack, from 0 to 50. Only pack3 sets IsPopular and only
		/// pack6 sets IsBestValue.
		/// </summary>
		private IAPList()
		{
			// The store ids are the installer's Adjust keys; Amount is hard currency.
			// ID, Id, Cost, CurrencyCode, BonusPercent, Parcels, Amount, IOSProductId, GooglePlayProductId, IsPopular, IsBestValue
			Rows.Add(new IAPListRow("S1", "pack1", "0.99", "USD", "0", "1", "10", "com.quatetromobile.airlinetycoon.pack1", "com.quatetromobile.airlinetycoon.pack1", "False", "False"));
			Rows.Add(new IAPListRow("S2", "pack2", "1.99", "USD", "10", "1", "22", "com.quatetromobile.airlinetycoon.pack2", "com.quatetromobile.airlinetycoon.pack2", "False", "False"));
			Rows.Add(new IAPListRow("S3", "pack3", "4.99", "USD", "20", "1", "60", "com.quatetromobile.airlinetycoon.pack3", "com.quatetromobile.airlinetycoon.pack3", "True", "False"));
			Rows.Add(new IAPListRow("S4", "pack4", "9.99", "USD", "30", "1", "130", "com.quatetromobile.airlinetycoon.pack4", "com.quatetromobile.airlinetycoon.pack4", "False", "False"));
			Rows.Add(new IAPListRow("S5", "pack5", "19.99", "USD", "40", "1", "280", "com.quatetromobile.airlinetycoon.pack5", "com.quatetromobile.airlinetycoon.pack5", "False", "False"));
			Rows.Add(new IAPListRow("S6", "pack6", "49.99", "USD", "50", "1", "750", "com.quatetromobile.airlinetycoon.pack6", "com.quatetromobile.airlinetycoon.pack6", "False", "True"));
		}
	}
}
