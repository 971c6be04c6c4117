/*
 * A staff member's config. XPlvl, QLTYlvl, COSTlvl and ENERGYlvl are per-level lists that
 * PlayerStaffInfosVO reads, and XPlvl's length sets the number of levels.
 */
using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.VO {
	public class StaffVO: IIdentifiableItemVO {

		public StaffVO() {}

		public string Id { get; set; }

		public string Name { get; set; }

		public int Type { get; set; }

		public IList<int> Cost { get; set; }

		public int UnlockAfterLevel { get; set; }

		public string Prefab { get; set; }

		public IList<int> XPlvl { get; set; }

		public IList<int> QLTYlvl { get; set; }

		public IList<int> COSTlvl { get; set; }

		public IList<int> ENERGYlvl { get; set; }

		public bool Available { get; set; }

		public int XPBase { get; set; }
	}
}
