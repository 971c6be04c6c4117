/*
 * Builds one referral reward. The id is trimmed, and CurrencyReward is split on commas into
 * integers. Empty pieces are dropped, and any piece that fails to parse is logged and stored as 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Google2u
{
	[System.Serializable]
	public class ReferralListRow : IGoogle2uRow
	{
		public string _Id;
		public List<int> _CurrencyReward = new List<int>();

		public ReferralListRow(string __GOOGLEFU_ID, string __Id, string __CurrencyReward)
		{
			_Id = __Id.Trim();
			foreach (string value in __CurrencyReward.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
			{
				int parsed;
				if (!int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
					Debug.LogError("Failed To Convert _CurrencyReward string: " + value + " to int");
				_CurrencyReward.Add(parsed);
			}
		}
	}
}
