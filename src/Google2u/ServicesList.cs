/*
 * Holds the three services as one table, built once and shared through Instance, with Rows in the
 * order below. All three share BaseQuality 5 and BaseCost [0, 2], and they differ in Type, prefab
 * name and name key.
 */
using System.Collections.Generic;

namespace Google2u
{
	public sealed class ServicesList : IGoogle2uDB
	{
		public static ServicesList Instance
		{
			get { return NestedServicesList.instance; }
		}

		public List<ServicesListRow> Rows = new List<ServicesListRow>();

		private class NestedServicesList
		{
			internal static readonly ServicesList instance = new ServicesList();
		}

		private ServicesList()
		{
			// Type 1 seats, 2 food, 3 medias.
			// ID, Id, Type, BaseQuality, BaseCost, ServicePrefab, Name
			Rows.Add(new ServicesListRow("S1", "1", "1", "5", "0,2", "Seats_1", "ATM_GENERAL_SERVICE_1"));
			Rows.Add(new ServicesListRow("S2", "2", "2", "5", "0,2", "Food_1", "ATM_GENERAL_SERVICE_2"));
			Rows.Add(new ServicesListRow("S3", "3", "3", "5", "0,2", "Medias_1", "ATM_GENERAL_SERVICE_3"));
		}
	}
}
