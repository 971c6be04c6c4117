/*
 * Builds one store item from its sheet row, given as strings. Text cells are trimmed. Cost,
 * Targets, QualityBracket, XPBracket and EnergyBracket are split on commas and parsed entry by
 * entry into integer lists. TimerBonus, UnlockAfterLevel, StoreCategory and PopularityBonus are
 * parsed as single integers, and Enabled as a boolean. Every number is read with NumberStyles.Any
 * and the invariant culture, so the result does not depend on the device's locale. A cell that
 * fails to parse is reported with Debug.LogError, and its field keeps the default 0 or false
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Google2u
{
	[System.Serializable]
	public class ItemListRow : IGoogle2uRow
	{
		public string _Id;
		public string _Name;
		public string _Description;
		public List<int> _Cost = new List<int>();
		public List<int> _Targets = new List<int>();
		public List<int> _QualityBracket = new List<int>();
		public int _TimerBonus;
		public int _UnlockAfterLevel;
		public List<int> _XPBracket = new List<int>();
		public List<int> _EnergyBracket = new List<int>();
		public bool _Enabled;
		public int _StoreCategory;
		public int _PopularityBonus;

		public ItemListRow(string __GOOGLEFU_ID, string __Id, string __Name, string __Description, string __Cost, string __Targets, string __QualityBracket, string __TimerBonus, string __UnlockAfterLevel, string __XPBracket, string __EnergyBracket, string __Enabled, string __StoreCategory, string __PopularityBonus)
		{
			_Id = __Id.Trim();
			_Name = __Name.Trim();
			_Description = __Description.Trim();
			// Empty pieces are dropped, so "" yields an empty list and "0,,50" yields [0, 50]. A
			// piece that fails to parse is still added as 0, which keeps later entries at their
			// positions.
			foreach (string value in __Cost.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
			{
				int parsed;
				if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
					Debug.LogError("Failed To Convert _Cost string: " + value + " to int");
				_Cost.Add(parsed);
			}
			foreach (string value in __Targets.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
			{
				int parsed;
				if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
					Debug.LogError("Failed To Convert _Targets string: " + value + " to int");
				_Targets.Add(parsed);
			}
			foreach (string value in __QualityBracket.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
			{
				int parsed;
				if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
					Debug.LogError("Failed To Convert _QualityBracket string: " + value + " to int");
				_QualityBracket.Add(parsed);
			}
			// Single-integer cells are never split, and NumberStyles.Any allows thousands
			// separators, so "1,000" here parses as 1000 rather than failing.
			if (!int.TryParse(__TimerBonus, NumberStyles.Any, CultureInfo.InvariantCulture, out _TimerBonus))
				Debug.LogError("Failed To Convert _TimerBonus string: " + __TimerBonus + " to int");
			if (!int.TryParse(__UnlockAfterLevel, NumberStyles.Any, CultureInfo.InvariantCulture, out _UnlockAfterLevel))
				Debug.LogError("Failed To Convert _UnlockAfterLevel string: " + __UnlockAfterLevel + " to int");
			foreach (string value in __XPBracket.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
			{
				int parsed;
				if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
					Debug.LogError("Failed To Convert _XPBracket string: " + value + " to int");
				_XPBracket.Add(parsed);
			}
			foreach (string value in __EnergyBracket.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
			{
				int parsed;
				if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
					Debug.LogError("Failed To Convert _EnergyBracket string: " + value + " to int");
				_EnergyBracket.Add(parsed);
			}
			// bool.TryParse accepts "True" or "False" in any letter case. Anything else logs an
			// error and leaves the item disabled.
			if (!bool.TryParse(__Enabled, out _Enabled))
				Debug.LogError("Failed To Convert _Enabled string: " + __Enabled + " to bool");
			if (!int.TryParse(__StoreCategory, NumberStyles.Any, CultureInfo.InvariantCulture, out _StoreCategory))
				Debug.LogError("Failed To Convert _StoreCategory string: " + __StoreCategory + " to int");
			if (!int.TryParse(__PopularityBonus, NumberStyles.Any, CultureInfo.InvariantCulture, out _PopularityBonus))
				Debug.LogError("Failed To Convert _PopularityBonus string: " + __PopularityBonus + " to int");
		}
	}
}
