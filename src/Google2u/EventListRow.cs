/*
 * Parses one event row. Id and Description are kept as trimmed strings, and ThemePrefabId,
 * Duration and Type are parsed as invariant-culture integers. Each integer is left 0, with a
 * logged error, when parsing fails. The first constructor argument is not stored.
 */
using System.Globalization;
using UnityEngine;

namespace Google2u
{
	[System.Serializable]
	public class EventListRow : IGoogle2uRow
	{
		public string _Id;
		public int _ThemePrefabId;
		public string _Description;
		public int _Duration;
		public int _Type;

		public EventListRow(string __GOOGLEFU_ID, string __Id, string __ThemePrefabId, string __Description, string __Duration, string __Type)
		{
			_Id = __Id.Trim();
			if (!int.TryParse(__ThemePrefabId, NumberStyles.Any, CultureInfo.InvariantCulture, out _ThemePrefabId))
				Debug.LogError("Failed To Convert _ThemePrefabId string: " + __ThemePrefabId + " to int");
			_Description = __Description.Trim();
			// NumberStyles.Any allows a decimal point only with zero fractional digits, so "90.0"
			// reads as 90 while "90.5" fails and leaves 0.
			if (!int.TryParse(__Duration, NumberStyles.Any, CultureInfo.InvariantCulture, out _Duration))
				Debug.LogError("Failed To Convert _Duration string: " + __Duration + " to int");
			if (!int.TryParse(__Type, NumberStyles.Any, CultureInfo.InvariantCulture, out _Type))
				Debug.LogError("Failed To Convert _Type string: " + __Type + " to int");
		}
	}
}
