/*
 * Bundles the outcome of one flight: pilot and crew staff reports, cost, profit and reward lists,
 * and a looted part. Every property has a private setter, so values are fixed once the constructor
 * stores them; the constructor accepts nulls without checks.
 */
using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.VO {
    public class FlightReportVO {

		public FlightReportVO(StaffReportVO pilotReport, StaffReportVO crewReport, IList<int> cost, IList<int> profit, PartVO lootedPart, IList<int> reward) {
            PilotReport = pilotReport;
            CrewReport = crewReport;
		    Cost = cost;
		    Profit = profit;
		    LootedPart = lootedPart;
		    Reward = reward;
		}

		public StaffReportVO PilotReport { get; private set; }

        public StaffReportVO CrewReport { get; private set; }

        public IList<int> Cost { get; private set; }

		public IList<int> Profit { get; private set; }

		public PartVO LootedPart { get; private set; }

		public IList<int> Reward { get; private set; }
    }
}
