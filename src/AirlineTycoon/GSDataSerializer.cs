/*
 * Converts between the game's generic data objects and GameSparks GSData. Serialize wraps the
 * object's Data in a GSRequestData, and Deserialize rebuilds a DataObject from a GSData.
 */
using System.Collections.Generic;
using Zendenor;
using GameSparks.Core;

namespace AirlineTycoon
{
	public class GSDataSerializer : IDataSerializer<GSData>
	{
		private static GSRequestData ParseServerData(IDataObject serverRequestData)
		{
			return new GSRequestData(serverRequestData.Data);
		}

		public GSData Serialize(IDataObject dataObject)
		{
			return ParseServerData(dataObject);
		}

		private static IDataObject ParseGSServerData(GSData gsRequestData)
		{
			var serverRequestData = new DataObject();

			// Each value that is itself GSData becomes a nested data object through recursion. Any
			// other value, including a list, is added as it is.
			foreach (KeyValuePair<string, object> pair in gsRequestData.BaseData)
			{
				if (pair.Value is GSData)
				{
					serverRequestData.AddDataObject(pair.Key, ParseGSServerData(pair.Value as GSData));
				}
				else
				{
					serverRequestData.Add(pair.Key, pair.Value);
				}
			}
			return serverRequestData;
		}

		public IDataObject Deserialize(GSData data)
		{
			return ParseGSServerData(data);
		}
	}
}
