/*
 * Builds one calendar-content row from strings. CalendarId is kept as trimmed text, and the other
 * four fields are parsed as invariant-culture integers. A field that fails to parse logs an error
 * and stays 0, since TryParse writes 0 on failure, so the row is still built. The first
 * constructor argument is not stored.
 */
using System.Globalization;
using UnityEngine;

namespace Google2u
{
	[System.Serializable]
	public class CalendarContentListRow : IGoogle2uRow
	{
		public string _CalendarId;
		public int _Day;
		public int _RewardType;
		public int _RewardId;
		public int _RewardAmount;

		public CalendarContentListRow(string __GOOGLEFU_ID, string __CalendarId, string __Day, string __RewardType, string __RewardId, string __RewardAmount)
		{
			_CalendarId = __CalendarId.Trim();
			// NumberStyles.Any accepts surrounding spaces, signs and group separators, so " 3 "
			// reads as 3 and "1,000" as 1000 without trimming first.
			if (!int.TryParse(__Day, NumberStyles.Any, CultureInfo.InvariantCulture, out _Day))
				Debug.LogError("Failed To Convert _Day string: " + __Day + " to int");
			if (!int.TryParse(__RewardType, NumberStyles.Any, CultureInfo.InvariantCulture, out _RewardType))
				Debug.LogError("Failed To Convert _RewardType string: " + __RewardType + " to int");
			if (!int.TryParse(__RewardId, NumberStyles.Any, CultureInfo.InvariantCulture, out _RewardId))
				Debug.LogError("Failed To Convert _RewardId string: " + __RewardId + " to int");
			if (!int.TryParse(__RewardAmount, NumberStyles.Any, CultureInfo.InvariantCulture, out _RewardAmount))
				Debug.LogError("Failed To Convert _RewardAmount string: " + __RewardAmount + " to int");
		}
	}
}
