/*
 * Builds one calendar row. Id, Name, Description and NextCalendarId are kept as trimmed strings.
 * Occurrence is parsed as an invariant-culture integer and stays 0, with a logged error, when
 * parsing fails. The first constructor argument is not stored.
 */
using System.Globalization;
using UnityEngine;

namespace Google2u
{
	[System.Serializable]
	public class CalendarListRow : IGoogle2uRow
	{
		public string _Id;
		public string _Name;
		public string _Description;
		public string _NextCalendarId;
		public int _Occurrence;

		public CalendarListRow(string __GOOGLEFU_ID, string __Id, string __Name, string __Description, string __NextCalendarId, string __Occurrence)
		{
			_Id = __Id.Trim();
			_Name = __Name.Trim();
			_Description = __Description.Trim();
			_NextCalendarId = __NextCalendarId.Trim();
			if (!int.TryParse(__Occurrence, NumberStyles.Any, CultureInfo.InvariantCulture, out _Occurrence))
				Debug.LogError("Failed To Convert _Occurrence string: " + __Occurrence + " to int");
		}
	}
}
