/*
 * Builds one quest template from its sheet row. The id and description are trimmed. Behaviour,
 * Operator and ValueType are parsed as invariant-culture integers, logging an error and staying 0
 * on failure. The three bracket cells are split on '|' into trimmed strings, and their inner
 * commas are not parsed here.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Google2u
{
	[System.Serializable]
	public class QuestTemplateListRow : IGoogle2uRow
	{
		public string _Id;
		public string _Description;
		public List<string> _ValuesBracket = new List<string>();
		public int _Behaviour;
		public int _Operator;
		public int _ValueType;
		public List<string> _SCRewardBracket = new List<string>();
		public List<string> _HCRewardBracket = new List<string>();

		public QuestTemplateListRow(string __GOOGLEFU_ID, string __Id, string __Description, string __ValuesBracket, string __Behaviour, string __Operator, string __ValueType, string __SCRewardBracket, string __HCRewardBracket)
		{
			_Id = __Id.Trim();
			_Description = __Description.Trim();
			// RemoveEmptyEntries drops empty groups, so an empty cell gives an empty list and "
			// 1,3 | 2,4" gives ["1,3", "2,4"]. The trim runs after splitting, so a group made only
			// of spaces is kept as an empty string.
			foreach (string value in __ValuesBracket.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
				_ValuesBracket.Add(value.Trim());
			if (!int.TryParse(__Behaviour, NumberStyles.Any, CultureInfo.InvariantCulture, out _Behaviour))
				Debug.LogError("Failed To Convert _Behaviour string: " + __Behaviour + " to int");
			if (!int.TryParse(__Operator, NumberStyles.Any, CultureInfo.InvariantCulture, out _Operator))
				Debug.LogError("Failed To Convert _Operator string: " + __Operator + " to int");
			if (!int.TryParse(__ValueType, NumberStyles.Any, CultureInfo.InvariantCulture, out _ValueType))
				Debug.LogError("Failed To Convert _ValueType string: " + __ValueType + " to int");
			foreach (string value in __SCRewardBracket.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
				_SCRewardBracket.Add(value.Trim());
			foreach (string value in __HCRewardBracket.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
				_HCRewardBracket.Add(value.Trim());
		}
	}
}
