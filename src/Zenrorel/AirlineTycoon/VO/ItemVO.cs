/*
 * Holds a store item's settings as plain settable properties, filled after the public
 * parameterless constructor runs; nothing here is computed.
 */
using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.VO {
	public class ItemVO: IIdentifiableItemVO {

		public ItemVO() {}

		public string Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		/// <summary>
		/// One amount per currency slot, passed as is to StoreItem's price display.
		/// </summary>
		public IList<int> Cost { get; set; }

		public IList<int> Targets { get; set; }

		public IList<int> QualityBracket { get; set; }

		public int TimerBonus { get; set; }

		public int UnlockAfterLevel { get; set; }

		public IList<int> XPBracket { get; set; }

		public IList<int> EnergyBracket { get; set; }

		public bool Enabled { get; set; }

		public int StoreCategory { get; set; }

		public int PopularityBonus { get; set; }
	}
}
