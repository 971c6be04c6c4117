/*
 * Builds one part from its sheet row. The id and description are trimmed, and Category is parsed
 * as an invariant-culture integer that logs an error and stays 0 if parsing fails.
 */
using System.Globalization;
using UnityEngine;

namespace Google2u
{
	[System.Serializable]
	public class PartListRow : IGoogle2uRow
	{
		public string _Id;
		public string _Description;
		public int _Category;

		public PartListRow(string __GOOGLEFU_ID, string __Id, string __Description, string __Category)
		{
			_Id = __Id.Trim();
			_Description = __Description.Trim();
			if (!int.TryParse(__Category, NumberStyles.Any, CultureInfo.InvariantCulture, out _Category))
				Debug.LogError("Failed To Convert _Category string: " + __Category + " to int");
		}
	}
}
