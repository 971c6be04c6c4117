/*
 * Builds one staff member from its sheet row, given as strings. The name, id and prefab are
 * trimmed. Type, UnlockAfterLevel and XPBase are parsed as single invariant-culture integers,
 * Available as a boolean, and Cost plus the four per-level cells are split on commas into integer
 * lists. No step throws on bad data: a failed parse is logged with Debug.LogError and leaves 0 or
 * false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Google2u
{
	[System.Serializable]
	public class StaffListRow : IGoogle2uRow
	{
		public string _Id;
		public string _Name;
		public int _Type;
		public List<int> _Cost = new List<int>();
		public int _UnlockAfterLevel;
		public string _StaffPrefab;
		public List<int> _XPlvl = new List<int>();
		public List<int> _QLTYlvl = new List<int>();
		public List<int> _COSTlvl = new List<int>();
		public List<int> _ENERGYlvl = new List<int>();
		public bool _Available;
		public int _XPBase;

		public StaffListRow(string __GOOGLEFU_ID, string __Id, string __Name, string __Type, string __Cost, string __UnlockAfterLevel, string __StaffPrefab, string __XPlvl, string __QLTYlvl, string __COSTlvl, string __ENERGYlvl, string __Available, string __XPBase)
		{
			_Id = __Id.Trim();
			_Name = __Name.Trim();
			if (!int.TryParse(__Type, NumberStyles.Any, CultureInfo.InvariantCulture, out _Type))
				Debug.LogError("Failed To Convert _Type string: " + __Type + " to int");
			// For "0,100", Cost becomes [0, 100]. An empty cell gives an empty list rather than
			// [0].
			foreach (string value in __Cost.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
			{
				int parsed;
				if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
					Debug.LogError("Failed To Convert _Cost string: " + value + " to int");
				_Cost.Add(parsed);
			}
			if (!int.TryParse(__UnlockAfterLevel, NumberStyles.Any, CultureInfo.InvariantCulture, out _UnlockAfterLevel))
				Debug.LogError("Failed To Convert _UnlockAfterLevel string: " + __UnlockAfterLevel + " to int");
			_StaffPrefab = __StaffPrefab.Trim();
			// The four per-level lists are parsed independently, and each list's length comes only
			// from its own cell. With "0,40,100" and "10,14,18", index 1 gives 40 and 14.
			foreach (string value in __XPlvl.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
			{
				int parsed;
				if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
					Debug.LogError("Failed To Convert _XPlvl string: " + value + " to int");
				_XPlvl.Add(parsed);
			}
			foreach (string value in __QLTYlvl.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
			{
				int parsed;
				if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
					Debug.LogError("Failed To Convert _QLTYlvl string: " + value + " to int");
				_QLTYlvl.Add(parsed);
			}
			foreach (string value in __COSTlvl.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
			{
				int parsed;
				if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
					Debug.LogError("Failed To Convert _COSTlvl string: " + value + " to int");
				_COSTlvl.Add(parsed);
			}
			foreach (string value in __ENERGYlvl.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
			{
				int parsed;
				if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
					Debug.LogError("Failed To Convert _ENERGYlvl string: " + value + " to int");
				_ENERGYlvl.Add(parsed);
			}
			// Only "True" or "False" parse, in any letter case. Any other value leaves _Available
			// false.
			if (!bool.TryParse(__Available, out _Available))
				Debug.LogError("Failed To Convert _Available string: " + __Available + " to bool");
			// XPBase is a single integer that is never split, so a thousands separator as in
			// "1,000" parses as 1000.
			if (!int.TryParse(__XPBase, NumberStyles.Any, CultureInfo.InvariantCulture, out _XPBase))
				Debug.LogError("Failed To Convert _XPBase string: " + __XPBase + " to int");
		}
	}
}
