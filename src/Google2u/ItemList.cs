/*
 * Holds the seven store items as one table, built once through a nested class's static field and
 * shared through Instance, with Rows in the order below. Each cell reaches ItemListRow as a
 * string, so a comma list such as "2,3,4" becomes [2, 3, 4] and an empty cell becomes an empty
 * list.
 */
using System.Collections.Generic;

namespace Google2u
{
	public sealed class ItemList : IGoogle2uDB
	{
		public static ItemList Instance
		{
			get { return NestedItemList.instance; }
		}

		public List<ItemListRow> Rows = new List<ItemListRow>();

		private class NestedItemList
		{
			internal static readonly ItemList instance = new ItemList();
		}

		/// <summary>
		/// Cost has two entries for most items but one for items 2 and 4. Only item 7 has a nonzero
		/// PopularityBonus, which is 20.
		/// </summary>
		private ItemList()
		{
			// Targets are ItemTarget values; store category 1 is ForTraining.
			// ID, Id, Name, Description, Cost, Targets, QualityBracket, TimerBonus, UnlockAfterLevel, XPBracket, EnergyBracket, Enabled, StoreCategory, PopularityBonus
			Rows.Add(new ItemListRow("S1", "1", "ATM_GENERAL_ITEM_NAME_1", "ATM_GENERAL_ITEM_DESC_1", "0,50", "1", "5,10", "0", "1", "", "", "True", "1", "0"));
			Rows.Add(new ItemListRow("S2", "2", "ATM_GENERAL_ITEM_NAME_2", "ATM_GENERAL_ITEM_DESC_2", "1", "1,5", "", "30", "1", "", "", "True", "1", "0"));
			Rows.Add(new ItemListRow("S3", "3", "ATM_GENERAL_ITEM_NAME_3", "ATM_GENERAL_ITEM_DESC_3", "0,80", "2,3,4", "1,3", "0", "1", "", "", "True", "1", "0"));
			Rows.Add(new ItemListRow("S4", "4", "ATM_GENERAL_ITEM_NAME_4", "ATM_GENERAL_ITEM_DESC_4", "2", "6,7,8,11", "", "60", "2", "", "", "True", "1", "0"));
			Rows.Add(new ItemListRow("S5", "5", "ATM_GENERAL_ITEM_NAME_5", "ATM_GENERAL_ITEM_DESC_5", "0,60", "9", "", "0", "2", "10,30", "", "True", "1", "0"));
			Rows.Add(new ItemListRow("S6", "6", "ATM_GENERAL_ITEM_NAME_6", "ATM_GENERAL_ITEM_DESC_6", "0,40", "9", "", "0", "1", "", "1,3", "True", "1", "0"));
			Rows.Add(new ItemListRow("S7", "7", "ATM_GENERAL_ITEM_NAME_7", "ATM_GENERAL_ITEM_DESC_7", "0,70", "10", "", "0", "3", "", "", "True", "1", "20"));
		}
	}
}
