// Stand-in for the GameSparks client SDK (GameSparks.Core.GSData): a read-only view over a dictionary of plain values.
using System.Collections.Generic;

namespace GameSparks.Core
{
	public class GSData
	{
		private readonly IDictionary<string, object> data;

		public GSData(IDictionary<string, object> data)
		{
			this.data = data;
		}

		// Nested objects are plain IDictionary<string, object>, lists are IList<object>, numbers long or double.
		public IDictionary<string, object> BaseData
		{
			get { return data; }
		}

		public string GetString(string key)
		{
			object value;
			return data.TryGetValue(key, out value) ? value as string : null;
		}

		public GSData GetGSData(string key)
		{
			object value;
			if (!data.TryGetValue(key, out value))
				return null;
			return value as GSData ?? (value is IDictionary<string, object> ? new GSData((IDictionary<string, object>)value) : null);
		}
	}
}
