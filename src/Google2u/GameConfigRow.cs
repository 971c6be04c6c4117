/*
 * Holds one row of game configuration read as text and converts it into typed public fields. The
 * constructor gets every column as a string, in the same order as the fields, and parses each one
 * with the invariant culture. A single number goes straight into its field, a comma list becomes a
 * List<int> or List<float>, and a pipe list becomes a List<string>. Parse failures are logged
 * through Unity's Debug.LogError and never thrown. After construction the row is read back as text
 * by column position, by column name, or whole through ToString, all in that same field order.
 */
namespace Google2u
{
#pragma warning disable 0414

using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;




/// <summary>
/// Serializable so Unity can store the public fields, lists included, in serialized data. Every
/// field is public and mutable, and nothing after the constructor checks them again, so code that
/// writes a field directly skips all the parsing rules below.
/// </summary>
[System.Serializable]
public class GameConfigRow : IGoogle2uRow
{
	/// <summary>
	/// A scalar int or float field keeps its default of 0 when its text fails to parse, so a zero
	/// here may be a real zero or a logged conversion error.
	/// </summary>
	public int _ConversionRate;
	/// <summary>
	/// Each list field starts empty here and is filled only by the constructor, with one entry per
	/// non-empty token of its column.
	/// </summary>
	public System.Collections.Generic.List<int> _GachaSCPrice = new System.Collections.Generic.List<int>();
	public System.Collections.Generic.List<int> _GachaHCPrice = new System.Collections.Generic.List<int>();
	public int _VideoSCChance;
	public System.Collections.Generic.List<int> _VideoRate = new System.Collections.Generic.List<int>();
	public System.Collections.Generic.List<int> _VideoSCReward = new System.Collections.Generic.List<int>();
	public System.Collections.Generic.List<int> _VideoHCReward = new System.Collections.Generic.List<int>();
	public int _QuestDiscard;
	public System.Collections.Generic.List<int> _PartChance = new System.Collections.Generic.List<int>();
	public int _EnergyReturnRate;
	public int _PopReturnPoints;
	public int _PopReturnRate;
	/// <summary>
	/// _ServiceCostAlter, _TimeAlter, _HappinessAlter, _FlightEnergyLoss and _HappinessDecreaseRate
	/// are the float scalars. The other numeric scalars are ints, so fractional text such as "1.5"
	/// fails for them and leaves 0.
	/// </summary>
	public float _ServiceCostAlter;
	public int _PopularityAlter;
	public float _TimeAlter;
	/// <summary>
	/// _StarAlter is the only float list. A token that fails to parse is stored as float.NaN rather
	/// than 0, so code that compares or sums these entries must allow for NaN.
	/// </summary>
	public System.Collections.Generic.List<float> _StarAlter = new System.Collections.Generic.List<float>();
	public float _HappinessAlter;
	public int _RushEnergyLoss;
	public int _RushSuccessQlty;
	public int _RushFailQlty;
	public int _FlightXPGain;
	public float _FlightEnergyLoss;
	public int _FTUEMinRemainingTime;
	public System.Collections.Generic.List<int> _LevelUpReward = new System.Collections.Generic.List<int>();
	public System.Collections.Generic.List<int> _RevenueLVL = new System.Collections.Generic.List<int>();
	public int _SocialAirplanePercent;
	public int _AirplaneNameMaxLength;
	public int _RateUsPopupDelay;
	/// <summary>
	/// _FTUEPartId is the only plain string column. It is trimmed and otherwise stored as given.
	/// </summary>
	public string _FTUEPartId;
	public float _HappinessDecreaseRate;
	public int _QLTYStarsMax;
	public int _WelcomeScreenAdTimer;
	public int _QuestsToGenerate;
	/// <summary>
	/// These entries are kept as trimmed strings split on '|', not parsed as numbers, so whatever
	/// reads them must interpret each entry itself.
	/// </summary>
	public System.Collections.Generic.List<string> _NbOfClosuresByNbOfCities = new System.Collections.Generic.List<string>();
	public int _CityClosureTimeMin;
	public int _CityClosureTimeMax;

	/// <summary>
	/// Arguments are positional and must follow the field order. If the caller swaps two columns,
	/// the values shift silently as long as both still parse. List columns and __FTUEPartId are
	/// dereferenced by Split or Trim, so null for any of them throws a NullReferenceException. A
	/// null scalar only fails TryParse and is logged.
	/// </summary>
	public GameConfigRow( string __GOOGLEFU_ID, string __ConversionRate, string __GachaSCPrice, string __GachaHCPrice, string __VideoSCChance, string __VideoRate, string __VideoSCReward, string __VideoHCReward, string __QuestDiscard, string __PartChance, string __EnergyReturnRate, string __PopReturnPoints, string __PopReturnRate, string __ServiceCostAlter, string __PopularityAlter, string __TimeAlter, string __StarAlter, string __HappinessAlter, string __RushEnergyLoss, string __RushSuccessQlty, string __RushFailQlty, string __FlightXPGain, string __FlightEnergyLoss, string __FTUEMinRemainingTime, string __LevelUpReward, string __RevenueLVL, string __SocialAirplanePercent, string __AirplaneNameMaxLength, string __RateUsPopupDelay, string __FTUEPartId, string __HappinessDecreaseRate, string __QLTYStarsMax, string __WelcomeScreenAdTimer, string __QuestsToGenerate, string __NbOfClosuresByNbOfCities, string __CityClosureTimeMin, string __CityClosureTimeMax )
	{
		// Shared scratch results for every scalar int and float column. Reusing them is safe
		// because each field is assigned only inside its own success branch, so a stale value from
		// an earlier column never leaks into a failed one.
		int iTryParseResult;
		float fTryParseResult;

		// NumberStyles.Any with the invariant culture accepts surrounding whitespace, a sign and
		// thousands separators, so " 1,000 " becomes 1000. On failure the field stays 0 and only
		// the log records the problem.
		if(int.TryParse(__ConversionRate, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_ConversionRate = iTryParseResult;
		}	
		else
		{
			// The message includes the raw input so the bad cell can be traced. Execution then
			// goes on to the next column, so one bad cell never stops the rest of the row.
			Debug.LogError("Failed To Convert _ConversionRate string: " + __ConversionRate + " to int");			
		}	
		
		int iTryParseResultGachaSCPrice;
		// RemoveEmptyEntries drops empty tokens, so "10,,20," gives [10, 20] and an empty string
		// gives an empty list. The split on commas happens first, so list values cannot use a
		// thousands separator: "1,000" becomes [1, 0].
		string [] splitStringGachaSCPrice = __GachaSCPrice.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < splitStringGachaSCPrice.Length; i++)
		{
			// NumberStyles.Any also tolerates whitespace after a comma, so "5, 6" parses both
			// tokens.
			if(int.TryParse(splitStringGachaSCPrice[i], NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResultGachaSCPrice))
			{
				_GachaSCPrice.Add(iTryParseResultGachaSCPrice);
			}
			else
			{
				// A bad token still adds 0, so the list keeps one slot per token and later
				// positions do not shift. "5,x,7" gives [5, 0, 7] plus one error log.
				_GachaSCPrice.Add( 0);
				Debug.LogError("Failed To Convert _GachaSCPrice string: " + splitStringGachaSCPrice[i] + " to int");			
			}
		}	
		
		
		int iTryParseResultGachaHCPrice;
		// The same split-and-parse scheme as _GachaSCPrice above, with the same 0 placeholder for
		// bad tokens. Every later comma-list column repeats it with its own parse variable, so
		// only the target list and the log text differ.
		string [] splitStringGachaHCPrice = __GachaHCPrice.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < splitStringGachaHCPrice.Length; i++)
		{
			if(int.TryParse(splitStringGachaHCPrice[i], NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResultGachaHCPrice))
			{
				_GachaHCPrice.Add(iTryParseResultGachaHCPrice);
			}
			else
			{
				_GachaHCPrice.Add( 0);
				Debug.LogError("Failed To Convert _GachaHCPrice string: " + splitStringGachaHCPrice[i] + " to int");			
			}
		}	
		
		if(int.TryParse(__VideoSCChance, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_VideoSCChance = iTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _VideoSCChance string: " + __VideoSCChance + " to int");			
		}	
		
		int iTryParseResultVideoRate;
		string [] splitStringVideoRate = __VideoRate.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < splitStringVideoRate.Length; i++)
		{
			if(int.TryParse(splitStringVideoRate[i], NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResultVideoRate))
			{
				_VideoRate.Add(iTryParseResultVideoRate);
			}
			else
			{
				_VideoRate.Add( 0);
				Debug.LogError("Failed To Convert _VideoRate string: " + splitStringVideoRate[i] + " to int");			
			}
		}	
		
		
		int iTryParseResultVideoSCReward;
		string [] splitStringVideoSCReward = __VideoSCReward.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < splitStringVideoSCReward.Length; i++)
		{
			if(int.TryParse(splitStringVideoSCReward[i], NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResultVideoSCReward))
			{
				_VideoSCReward.Add(iTryParseResultVideoSCReward);
			}
			else
			{
				_VideoSCReward.Add( 0);
				Debug.LogError("Failed To Convert _VideoSCReward string: " + splitStringVideoSCReward[i] + " to int");			
			}
		}	
		
		
		int iTryParseResultVideoHCReward;
		string [] splitStringVideoHCReward = __VideoHCReward.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < splitStringVideoHCReward.Length; i++)
		{
			if(int.TryParse(splitStringVideoHCReward[i], NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResultVideoHCReward))
			{
				_VideoHCReward.Add(iTryParseResultVideoHCReward);
			}
			else
			{
				_VideoHCReward.Add( 0);
				Debug.LogError("Failed To Convert _VideoHCReward string: " + splitStringVideoHCReward[i] + " to int");			
			}
		}	
		
		if(int.TryParse(__QuestDiscard, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_QuestDiscard = iTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _QuestDiscard string: " + __QuestDiscard + " to int");			
		}	
		
		int iTryParseResultPartChance;
		string [] splitStringPartChance = __PartChance.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < splitStringPartChance.Length; i++)
		{
			if(int.TryParse(splitStringPartChance[i], NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResultPartChance))
			{
				_PartChance.Add(iTryParseResultPartChance);
			}
			else
			{
				_PartChance.Add( 0);
				Debug.LogError("Failed To Convert _PartChance string: " + splitStringPartChance[i] + " to int");			
			}
		}	
		
		if(int.TryParse(__EnergyReturnRate, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_EnergyReturnRate = iTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _EnergyReturnRate string: " + __EnergyReturnRate + " to int");			
		}	
		
		if(int.TryParse(__PopReturnPoints, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_PopReturnPoints = iTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _PopReturnPoints string: " + __PopReturnPoints + " to int");			
		}	
		
		if(int.TryParse(__PopReturnRate, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_PopReturnRate = iTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _PopReturnRate string: " + __PopReturnRate + " to int");			
		}	
		
		// Float columns use float.TryParse with the same style and culture. The decimal mark is
		// therefore always '.', never ',', whatever the device locale: "0.75" gives 0.75f, while
		// "0,75" is read with ',' as a thousands separator.
		if(float.TryParse(__ServiceCostAlter ,NumberStyles.Any, CultureInfo.InvariantCulture,out fTryParseResult))
		{
			_ServiceCostAlter = fTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _ServiceCostAlter string: " + __ServiceCostAlter + " to float");			
		}	
		
		if(int.TryParse(__PopularityAlter, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_PopularityAlter = iTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _PopularityAlter string: " + __PopularityAlter + " to int");			
		}	
		
		if(float.TryParse(__TimeAlter ,NumberStyles.Any, CultureInfo.InvariantCulture,out fTryParseResult))
		{
			_TimeAlter = fTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _TimeAlter string: " + __TimeAlter + " to float");			
		}	
		
		// Same comma split as the int lists, but parsed as float.
		float fTryParseResultStarAlter;
		string [] splitStringStarAlter = __StarAlter.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < splitStringStarAlter.Length; i++)
		{
			// NumberStyles.Any includes exponent notation, so a token such as "1e-2" is accepted
			// as 0.01.
			if(float.TryParse(splitStringStarAlter[i], NumberStyles.Any, CultureInfo.InvariantCulture,out fTryParseResultStarAlter))
			{
				_StarAlter.Add(fTryParseResultStarAlter);
			}
			else
			{
				// NaN marks a failed token here and keeps positions aligned, as 0 does in the int
				// lists. "1.5,bad" gives [1.5, NaN].
				_StarAlter.Add( float.NaN);
				Debug.LogError("Failed To Convert _StarAlter string: " + splitStringStarAlter[i] + " to float");			
			}
		}	
		
		if(float.TryParse(__HappinessAlter ,NumberStyles.Any, CultureInfo.InvariantCulture,out fTryParseResult))
		{
			_HappinessAlter = fTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _HappinessAlter string: " + __HappinessAlter + " to float");			
		}	
		
		if(int.TryParse(__RushEnergyLoss, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_RushEnergyLoss = iTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _RushEnergyLoss string: " + __RushEnergyLoss + " to int");			
		}	
		
		if(int.TryParse(__RushSuccessQlty, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_RushSuccessQlty = iTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _RushSuccessQlty string: " + __RushSuccessQlty + " to int");			
		}	
		
		if(int.TryParse(__RushFailQlty, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_RushFailQlty = iTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _RushFailQlty string: " + __RushFailQlty + " to int");			
		}	
		
		if(int.TryParse(__FlightXPGain, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_FlightXPGain = iTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _FlightXPGain string: " + __FlightXPGain + " to int");			
		}	
		
		if(float.TryParse(__FlightEnergyLoss ,NumberStyles.Any, CultureInfo.InvariantCulture,out fTryParseResult))
		{
			_FlightEnergyLoss = fTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _FlightEnergyLoss string: " + __FlightEnergyLoss + " to float");			
		}	
		
		if(int.TryParse(__FTUEMinRemainingTime, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_FTUEMinRemainingTime = iTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _FTUEMinRemainingTime string: " + __FTUEMinRemainingTime + " to int");			
		}	
		
		int iTryParseResultLevelUpReward;
		string [] splitStringLevelUpReward = __LevelUpReward.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < splitStringLevelUpReward.Length; i++)
		{
			if(int.TryParse(splitStringLevelUpReward[i], NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResultLevelUpReward))
			{
				_LevelUpReward.Add(iTryParseResultLevelUpReward);
			}
			else
			{
				_LevelUpReward.Add( 0);
				Debug.LogError("Failed To Convert _LevelUpReward string: " + splitStringLevelUpReward[i] + " to int");			
			}
		}	
		
		int iTryParseResultRevenueLVL;
		string [] splitStringRevenueLVL = __RevenueLVL.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < splitStringRevenueLVL.Length; i++)
		{
			if(int.TryParse(splitStringRevenueLVL[i], NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResultRevenueLVL))
			{
				_RevenueLVL.Add(iTryParseResultRevenueLVL);
			}
			else
			{
				_RevenueLVL.Add( 0);
				Debug.LogError("Failed To Convert _RevenueLVL string: " + splitStringRevenueLVL[i] + " to int");			
			}
		}	
		
		if(int.TryParse(__SocialAirplanePercent, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_SocialAirplanePercent = iTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _SocialAirplanePercent string: " + __SocialAirplanePercent + " to int");			
		}	
		
		if(int.TryParse(__AirplaneNameMaxLength, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_AirplaneNameMaxLength = iTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _AirplaneNameMaxLength string: " + __AirplaneNameMaxLength + " to int");			
		}	
		
		if(int.TryParse(__RateUsPopupDelay, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_RateUsPopupDelay = iTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _RateUsPopupDelay string: " + __RateUsPopupDelay + " to int");			
		}	
		
		// Trim removes surrounding whitespace, so an all-space cell becomes an empty string. No
		// parsing or fallback applies, so this is the one scalar column whose failure case is an
		// exception on null rather than a log line.
		_FTUEPartId = __FTUEPartId.Trim();
		
		if(float.TryParse(__HappinessDecreaseRate ,NumberStyles.Any, CultureInfo.InvariantCulture,out fTryParseResult))
		{
			_HappinessDecreaseRate = fTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _HappinessDecreaseRate string: " + __HappinessDecreaseRate + " to float");			
		}	
		
		if(int.TryParse(__QLTYStarsMax, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_QLTYStarsMax = iTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _QLTYStarsMax string: " + __QLTYStarsMax + " to int");			
		}	
		
		if(int.TryParse(__WelcomeScreenAdTimer, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_WelcomeScreenAdTimer = iTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _WelcomeScreenAdTimer string: " + __WelcomeScreenAdTimer + " to int");			
		}	
		
		if(int.TryParse(__QuestsToGenerate, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_QuestsToGenerate = iTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _QuestsToGenerate string: " + __QuestsToGenerate + " to int");			
		}	
		
		
		
		// Splits on '|' instead of ',', so an entry may itself contain commas. Empty entries are
		// removed before trimming, so "a, b| |c" gives ["a, b", "", "c"]. The whitespace-only
		// token survives the split and only becomes empty after Trim.
		string [] splitStringNbOfClosuresByNbOfCities = __NbOfClosuresByNbOfCities.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < splitStringNbOfClosuresByNbOfCities.Length; i++)
		{
			// Entries are added as strings with no conversion, so this column never logs an error.
			_NbOfClosuresByNbOfCities.Add(splitStringNbOfClosuresByNbOfCities[i].Trim());
		}

		
		// The min and max bounds are parsed separately, and nothing here checks that min does not
		// exceed max.
		if(int.TryParse(__CityClosureTimeMin, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_CityClosureTimeMin = iTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _CityClosureTimeMin string: " + __CityClosureTimeMin + " to int");			
		}	
		
		if(int.TryParse(__CityClosureTimeMax, NumberStyles.Any, CultureInfo.InvariantCulture,out iTryParseResult))
		{
			_CityClosureTimeMax = iTryParseResult;
		}	
		else
		{
			Debug.LogError("Failed To Convert _CityClosureTimeMax string: " + __CityClosureTimeMax + " to int");			
		}	
}

	/// <summary>
	/// Returns 36, the number of columns GetStringDataByIndex serves, indices 0 to 35. The first
	/// constructor argument is not one of them. Adding a column means updating this count, the
	/// index switch, the name switch and ToString together.
	/// </summary>
	public int Length
	{
		get
		{
			return 36;
		}
	}
	
	/// <summary>
	/// A read-only indexer that forwards to GetStringDataByIndex, so it has the same out-of-range
	/// result.
	/// </summary>
	public string this[int i]
	{
		get
		{
			return GetStringDataByIndex(i);
		}
	}
	
	/// <summary>
	/// Maps a zero-based column index, in constructor order after the first argument, to text. An
	/// index outside 0 to 35 matches no case and returns an empty string instead of throwing.
	/// </summary>
	public string GetStringDataByIndex(int index)
	{
		string sVal = string.Empty;
		switch (index)
		{
				case 0:
				sVal = _ConversionRate.ToString();
				break;
				case 1:
				// A list column goes through List<T>.ToString, which gives the list's type name
				// rather than its elements.
				sVal = _GachaSCPrice.ToString();
				break;
				case 2:
				sVal = _GachaHCPrice.ToString();
				break;
				case 3:
				sVal = _VideoSCChance.ToString();
				break;
				case 4:
				sVal = _VideoRate.ToString();
				break;
				case 5:
				sVal = _VideoSCReward.ToString();
				break;
				case 6:
				sVal = _VideoHCReward.ToString();
				break;
				case 7:
				sVal = _QuestDiscard.ToString();
				break;
				case 8:
				sVal = _PartChance.ToString();
				break;
				case 9:
				sVal = _EnergyReturnRate.ToString();
				break;
				case 10:
				sVal = _PopReturnPoints.ToString();
				break;
				case 11:
				sVal = _PopReturnRate.ToString();
				break;
				case 12:
				// Numbers are formatted by the parameterless ToString, which uses the current
				// culture, not the invariant culture used for parsing. Float text may therefore
				// show a different decimal mark than the source cell had.
				sVal = _ServiceCostAlter.ToString();
				break;
				case 13:
				sVal = _PopularityAlter.ToString();
				break;
				case 14:
				sVal = _TimeAlter.ToString();
				break;
				case 15:
				sVal = _StarAlter.ToString();
				break;
				case 16:
				sVal = _HappinessAlter.ToString();
				break;
				case 17:
				sVal = _RushEnergyLoss.ToString();
				break;
				case 18:
				sVal = _RushSuccessQlty.ToString();
				break;
				case 19:
				sVal = _RushFailQlty.ToString();
				break;
				case 20:
				sVal = _FlightXPGain.ToString();
				break;
				case 21:
				sVal = _FlightEnergyLoss.ToString();
				break;
				case 22:
				sVal = _FTUEMinRemainingTime.ToString();
				break;
				case 23:
				sVal = _LevelUpReward.ToString();
				break;
				case 24:
				sVal = _RevenueLVL.ToString();
				break;
				case 25:
				sVal = _SocialAirplanePercent.ToString();
				break;
				case 26:
				sVal = _AirplaneNameMaxLength.ToString();
				break;
				case 27:
				sVal = _RateUsPopupDelay.ToString();
				break;
				case 28:
				// The constructor always assigns this field from Trim, so it is never null right
				// after construction. It can be null here only if other code set it to null later.
				sVal = _FTUEPartId.ToString();
				break;
				case 29:
				sVal = _HappinessDecreaseRate.ToString();
				break;
				case 30:
				sVal = _QLTYStarsMax.ToString();
				break;
				case 31:
				sVal = _WelcomeScreenAdTimer.ToString();
				break;
				case 32:
				sVal = _QuestsToGenerate.ToString();
				break;
				case 33:
				sVal = _NbOfClosuresByNbOfCities.ToString();
				break;
				case 34:
				sVal = _CityClosureTimeMin.ToString();
				break;
				case 35:
				sVal = _CityClosureTimeMax.ToString();
				break;
		}
		return sVal;
	}
	
	/// <summary>
	/// Looks up a column by its name without the leading underscore. The switch is case-sensitive,
	/// so "conversionrate" matches nothing and returns an empty string, as does any unknown name.
	/// </summary>
	public string GetStringData(string colID)
	{
		string sVal = string.Empty;

		switch (colID)
		{
				case "ConversionRate":
				sVal = _ConversionRate.ToString();
				break;
				case "GachaSCPrice":
				sVal = _GachaSCPrice.ToString();
				break;
				case "GachaHCPrice":
				sVal = _GachaHCPrice.ToString();
				break;
				case "VideoSCChance":
				sVal = _VideoSCChance.ToString();
				break;
				case "VideoRate":
				sVal = _VideoRate.ToString();
				break;
				case "VideoSCReward":
				sVal = _VideoSCReward.ToString();
				break;
				case "VideoHCReward":
				sVal = _VideoHCReward.ToString();
				break;
				case "QuestDiscard":
				sVal = _QuestDiscard.ToString();
				break;
				case "PartChance":
				sVal = _PartChance.ToString();
				break;
				case "EnergyReturnRate":
				sVal = _EnergyReturnRate.ToString();
				break;
				case "PopReturnPoints":
				sVal = _PopReturnPoints.ToString();
				break;
				case "PopReturnRate":
				sVal = _PopReturnRate.ToString();
				break;
				case "ServiceCostAlter":
				sVal = _ServiceCostAlter.ToString();
				break;
				case "PopularityAlter":
				sVal = _PopularityAlter.ToString();
				break;
				case "TimeAlter":
				sVal = _TimeAlter.ToString();
				break;
				case "StarAlter":
				sVal = _StarAlter.ToString();
				break;
				case "HappinessAlter":
				sVal = _HappinessAlter.ToString();
				break;
				case "RushEnergyLoss":
				sVal = _RushEnergyLoss.ToString();
				break;
				case "RushSuccessQlty":
				sVal = _RushSuccessQlty.ToString();
				break;
				case "RushFailQlty":
				sVal = _RushFailQlty.ToString();
				break;
				case "FlightXPGain":
				sVal = _FlightXPGain.ToString();
				break;
				case "FlightEnergyLoss":
				sVal = _FlightEnergyLoss.ToString();
				break;
				case "FTUEMinRemainingTime":
				sVal = _FTUEMinRemainingTime.ToString();
				break;
				case "LevelUpReward":
				sVal = _LevelUpReward.ToString();
				break;
				case "RevenueLVL":
				sVal = _RevenueLVL.ToString();
				break;
				case "SocialAirplanePercent":
				sVal = _SocialAirplanePercent.ToString();
				break;
				case "AirplaneNameMaxLength":
				sVal = _AirplaneNameMaxLength.ToString();
				break;
				case "RateUsPopupDelay":
				sVal = _RateUsPopupDelay.ToString();
				break;
				case "FTUEPartId":
				sVal = _FTUEPartId.ToString();
				break;
				case "HappinessDecreaseRate":
				sVal = _HappinessDecreaseRate.ToString();
				break;
				case "QLTYStarsMax":
				sVal = _QLTYStarsMax.ToString();
				break;
				case "WelcomeScreenAdTimer":
				sVal = _WelcomeScreenAdTimer.ToString();
				break;
				case "QuestsToGenerate":
				sVal = _QuestsToGenerate.ToString();
				break;
				case "NbOfClosuresByNbOfCities":
				sVal = _NbOfClosuresByNbOfCities.ToString();
				break;
				case "CityClosureTimeMin":
				sVal = _CityClosureTimeMin.ToString();
				break;
				case "CityClosureTimeMax":
				sVal = _CityClosureTimeMax.ToString();
				break;
		}
		return sVal;		
	}
	
	/// <summary>
	/// Builds one line of "{Name : value} " pairs in column order, each followed by a space, so the
	/// result ends with a trailing space. Values are formatted as in the two getters, including
	/// type names for list columns and current-culture floats.
	/// </summary>
	public override string ToString()
	{
		string ret = string.Empty;
			ret += "{ConversionRate : " + _ConversionRate.ToString() + "} "; 
			ret += "{GachaSCPrice : " + _GachaSCPrice.ToString() + "} "; 
			ret += "{GachaHCPrice : " + _GachaHCPrice.ToString() + "} "; 
			ret += "{VideoSCChance : " + _VideoSCChance.ToString() + "} "; 
			ret += "{VideoRate : " + _VideoRate.ToString() + "} "; 
			ret += "{VideoSCReward : " + _VideoSCReward.ToString() + "} "; 
			ret += "{VideoHCReward : " + _VideoHCReward.ToString() + "} "; 
			ret += "{QuestDiscard : " + _QuestDiscard.ToString() + "} "; 
			ret += "{PartChance : " + _PartChance.ToString() + "} "; 
			ret += "{EnergyReturnRate : " + _EnergyReturnRate.ToString() + "} "; 
			ret += "{PopReturnPoints : " + _PopReturnPoints.ToString() + "} "; 
			ret += "{PopReturnRate : " + _PopReturnRate.ToString() + "} "; 
			ret += "{ServiceCostAlter : " + _ServiceCostAlter.ToString() + "} "; 
			ret += "{PopularityAlter : " + _PopularityAlter.ToString() + "} "; 
			ret += "{TimeAlter : " + _TimeAlter.ToString() + "} "; 
			ret += "{StarAlter : " + _StarAlter.ToString() + "} "; 
			ret += "{HappinessAlter : " + _HappinessAlter.ToString() + "} "; 
			ret += "{RushEnergyLoss : " + _RushEnergyLoss.ToString() + "} "; 
			ret += "{RushSuccessQlty : " + _RushSuccessQlty.ToString() + "} "; 
			ret += "{RushFailQlty : " + _RushFailQlty.ToString() + "} "; 
			ret += "{FlightXPGain : " + _FlightXPGain.ToString() + "} "; 
			ret += "{FlightEnergyLoss : " + _FlightEnergyLoss.ToString() + "} "; 
			ret += "{FTUEMinRemainingTime : " + _FTUEMinRemainingTime.ToString() + "} "; 
			ret += "{LevelUpReward : " + _LevelUpReward.ToString() + "} "; 
			ret += "{RevenueLVL : " + _RevenueLVL.ToString() + "} "; 
			ret += "{SocialAirplanePercent : " + _SocialAirplanePercent.ToString() + "} "; 
			ret += "{AirplaneNameMaxLength : " + _AirplaneNameMaxLength.ToString() + "} "; 
			ret += "{RateUsPopupDelay : " + _RateUsPopupDelay.ToString() + "} "; 
			ret += "{FTUEPartId : " + _FTUEPartId.ToString() + "} "; 
			ret += "{HappinessDecreaseRate : " + _HappinessDecreaseRate.ToString() + "} "; 
			ret += "{QLTYStarsMax : " + _QLTYStarsMax.ToString() + "} "; 
			ret += "{WelcomeScreenAdTimer : " + _WelcomeScreenAdTimer.ToString() + "} "; 
			ret += "{QuestsToGenerate : " + _QuestsToGenerate.ToString() + "} "; 
			ret += "{NbOfClosuresByNbOfCities : " + _NbOfClosuresByNbOfCities.ToString() + "} "; 
			ret += "{CityClosureTimeMin : " + _CityClosureTimeMin.ToString() + "} "; 
			ret += "{CityClosureTimeMax : " + _CityClosureTimeMax.ToString() + "} "; 
		return ret;
	}
}

#pragma warning restore 0414

}
