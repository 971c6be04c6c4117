using System.Collections.Generic;

namespace Google2u
{
	public sealed class AirplanesList : IGoogle2uDB
	{
		public static AirplanesList Instance
		{
			get { return NestedAirplanesList.instance; }
		}

		public List<AirplanesListRow> Rows = new List<AirplanesListRow>();

		private class NestedAirplanesList
		{
			internal static readonly AirplanesList instance = new AirplanesList();
		}

		private AirplanesList()
		{
			// Costs are hard currency, soft currency; parts are "part id,count"; airplane 2 is the one the tutorial crafts, airplane 4 only comes from the calendar.
			// ID, Id, Name, Cost, CRAFTTIMElvl, OrbitalTime, Purchasable, Capacity, Range, UnlockAfterLevel, AirplanePrefab, RequiredParts, SalvagedParts
			Rows.Add(new AirplanesListRow("S1", "1", "ATM_GENERAL_AIRPLANE_1", "0,500", "30", "2000", "True", "20", "0.05", "1", "Airplane_1", "1,2|2,2", "1,1|2,1"));
			Rows.Add(new AirplanesListRow("S2", "2", "ATM_GENERAL_AIRPLANE_2", "0,300", "20", "1500", "True", "30", "0.06", "1", "Airplane_2", "1,1|2,1", "1,1"));
			Rows.Add(new AirplanesListRow("S3", "3", "ATM_GENERAL_AIRPLANE_3", "0,900", "60", "600", "True", "60", "0.25", "3", "Airplane_3", "1,2|3,2|4,1", "1,1|3,1"));
			Rows.Add(new AirplanesListRow("S4", "4", "ATM_GENERAL_AIRPLANE_4", "0,0", "30", "400", "False", "100", "0.5", "0", "Airplane_4", "", "3,1|4,1"));
		}
	}
}
