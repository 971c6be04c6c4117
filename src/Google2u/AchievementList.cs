/*
 * Holds a fixed set of fourteen achievement rows, built in code and served through one shared
 * instance. The private constructor of AchievementList creates every AchievementListRow from
 * string literals, and each row parses its numeric columns to int once, at build time. Callers
 * reach a row through Instance, either by a rowIds value or by a name such as "S3". The name maps
 * to a list position because the enum order and the insertion order match. Inside a row, columns
 * are read as strings by position 0–9 or by exact column name, so changing the data means editing
 * the constructor, the enum and rowNames together.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;

using System.Xml.Serialization;

#region Rows
namespace Google2u {
	/// <summary>
	/// One entry with its ten columns fixed at construction; the attribute lets Unity serialize the
	/// public fields, which stay writable after the row is built.
	/// </summary>
	[System.Serializable]
	public class AchievementListRow : IGoogle2uRow		 //  Row S1
	{
		/// <summary>
		/// Row key kept as trimmed text; in the shown data it equals the row position plus one,
		/// e.g. row S3 has Id "3".
		/// </summary>
		public string	_Id;	// string
		/// <summary>
		/// Integer code; the table uses only 1 and 2, and it stays 0 if its text fails to parse.
		/// </summary>
		public int	_Behaviour;	// int
		public int	_Operator;	// int
		/// <summary>
		/// Target threshold, e.g. 5 for row S4 and 1000 for row S13.
		/// </summary>
		public int	_Value;	// int
		/// <summary>
		/// Holds a text key rather than display text, e.g. ATM_GENERAL_ACHIEVEMENT_4; _Description
		/// follows the same numbering.
		/// </summary>
		public string	_Name;	// string
		public string	_Description;	// string
		public string	_GPlayId;	// string
		public string	_iOSId;	// string
		/// <summary>
		/// In every shown row exactly one of _SCReward and _HCReward is nonzero, e.g. S4 has 1000
		/// and 0.
		/// </summary>
		public int	_SCReward;	// int
		public int	_HCReward;	// int

		/// <summary>
		/// Takes every column as text in sheet order. String columns are trimmed, and int columns
		/// are parsed with NumberStyles.Any under the invariant culture, so " 5 " gives 5 and
		/// "1,000" gives 1000.
		/// </summary>
		public AchievementListRow( string __GOOGLEFU_ID, string __Id, string __Behaviour, string __Operator, string __Value, string __Name, string __Description, string __GPlayId, string __iOSId, string __SCReward, string __HCReward  ) // S1
		{
			_Id  =  __Id.Trim() ;
			int Behaviour= 0;
			// When parsing fails, the field keeps its default 0 and an error is logged while
			// construction goes on, so a bad cell yields 0 instead of an exception; the other int
			// columns repeat this pattern.
			if (int.TryParse(__Behaviour, NumberStyles.Any, CultureInfo.InvariantCulture, out Behaviour)) {
				_Behaviour = Behaviour;
			} else {
				Debug.LogError("Failed To Convert _Behaviour string: " + __Behaviour + " to int" );
			}
			int Operator= 0;
			if (int.TryParse(__Operator, NumberStyles.Any, CultureInfo.InvariantCulture, out Operator)) {
				_Operator = Operator;
			} else {
				Debug.LogError("Failed To Convert _Operator string: " + __Operator + " to int" );
			}
			int Value= 0;
			if (int.TryParse(__Value, NumberStyles.Any, CultureInfo.InvariantCulture, out Value)) {
				_Value = Value;
			} else {
				Debug.LogError("Failed To Convert _Value string: " + __Value + " to int" );
			}
			_Name  =  __Name.Trim() ;
			_Description  =  __Description.Trim() ;
			_GPlayId  =  __GPlayId.Trim() ;
			_iOSId  =  __iOSId.Trim() ;
			int SCReward= 0;
			if (int.TryParse(__SCReward, NumberStyles.Any, CultureInfo.InvariantCulture, out SCReward)) {
				_SCReward = SCReward;
			} else {
				Debug.LogError("Failed To Convert _SCReward string: " + __SCReward + " to int" );
			}
			int HCReward= 0;
			if (int.TryParse(__HCReward, NumberStyles.Any, CultureInfo.InvariantCulture, out HCReward)) {
				_HCReward = HCReward;
			} else {
				Debug.LogError("Failed To Convert _HCReward string: " + __HCReward + " to int" );
			}
		}

		/// <summary>
		/// Column count, matching the indices 0 through 9 accepted by the indexer and
		/// GetStringDataByIndex.
		/// </summary>
		public int Length {
			get {
				return 10;
			}
		}

		public string this[int i] {		// Overload index operator [] for acccessing data columns
			get  	// EX: AchievementListRow myrow;  string mystring = myrow[1];
			{
				return GetStringDataByIndex(i);   

			}

		}		
		/// <summary>
		/// Maps a column position to its value as text, in constructor parameter order; any index
		/// outside 0–9 returns an empty string rather than throwing.
		/// </summary>
		public string GetStringDataByIndex( int index ) {		// hard coded [] overloading go! :D
			var returnMe = string.Empty;
			var parsedIndex = index;
			switch(parsedIndex){
			case 0:		returnMe = _Id.ToString ();		break;
			case 1:		returnMe = _Behaviour.ToString ();		break;
			case 2:		returnMe = _Operator.ToString ();		break;
			case 3:		returnMe = _Value.ToString ();		break;
			case 4:		returnMe = _Name.ToString ();		break;
			case 5:		returnMe = _Description.ToString ();		break;
			case 6:		returnMe = _GPlayId.ToString ();		break;
			case 7:		returnMe = _iOSId.ToString ();		break;
			case 8:		returnMe = _SCReward.ToString ();		break;
			case 9:		returnMe = _HCReward.ToString ();		break;
			}
			return returnMe;
		}	
		/// <summary>
		/// The name match is exact and case-sensitive, so "id" or an unknown name returns an empty
		/// string, while "Value" on row S13 returns "1000".
		/// </summary>
		public string GetStringData( string colID ) {	   // hard coded string requests....WOOT! :DDDDD
			var returnMe = string.Empty;
			switch(colID){
			case "Id":		returnMe = _Id.ToString ();		break;
			case "Behaviour":		returnMe = _Behaviour.ToString ();		break;
			case "Operator":		returnMe = _Operator.ToString ();		break;
			case "Value":		returnMe = _Value.ToString ();		break;
			case "Name":		returnMe = _Name.ToString ();		break;
			case "Description":		returnMe = _Description.ToString ();		break;
			case "GPlayId":		returnMe = _GPlayId.ToString ();		break;
			case "iOSId":		returnMe = _iOSId.ToString ();		break;
			case "SCReward":		returnMe = _SCReward.ToString ();		break;
			case "HCReward":		returnMe = _HCReward.ToString ();		break;
			}
			return returnMe;
		}	
		/// <summary>
		/// Builds "{Column : value} " pairs in column order, e.g. starting "{Id : 1} {Behaviour :
		/// 2} " for row S1, ending with a trailing space.
		/// </summary>
		public override string ToString() {
			string returnMe = string.Empty;
			returnMe += "{Id : " + _Id.ToString () +	"} ";
			returnMe += "{Behaviour : " + _Behaviour.ToString () +	"} ";
			returnMe += "{Operator : " + _Operator.ToString () +	"} ";
			returnMe += "{Value : " + _Value.ToString () +	"} ";
			returnMe += "{Name : " + _Name.ToString () +	"} ";
			returnMe += "{Description : " + _Description.ToString () +	"} ";
			returnMe += "{GPlayId : " + _GPlayId.ToString () +	"} ";
			returnMe += "{iOSId : " + _iOSId.ToString () +	"} ";
			returnMe += "{SCReward : " + _SCReward.ToString () +	"} ";
			returnMe += "{HCReward : " + _HCReward.ToString () +	"} ";

			return returnMe;
		}
	}
}
#endregion

namespace Google2u {
#region Sheets

	/// <summary>
	/// Its constructor is private, so Rows is filled once with the fixed data and then shared
	/// through Instance.
	/// </summary>
	public sealed class AchievementList : IGoogle2uDB {
		/// <summary>
		/// Each member's underlying value, S1 = 0 through S14 = 13, is used directly as a Rows
		/// index, so members must stay in the same order as the Rows.Add calls.
		/// </summary>
		public enum rowIds		// optional token type
		{
			S1, S2, S3, S4, S5, S6, S7, S8, S9, S10, S11, S12, S13, S14,
		}

		/// <summary>
		/// Returns the single sheet, created by the nested class's static field initializer, which
		/// the runtime runs once before first use.
		/// </summary>
		public static AchievementList Instance {
			get {
				return NestedAchievementList.instance;
			}
		}

		public string[] rowNames = new string[]{ "S1", "S2", "S3", "S4", "S5", "S6", "S7", "S8", "S9", "S10", "S11", "S12", "S13", "S14",};

		/// <summary>
		/// Reordering or removing entries here breaks the enum-to-index mapping that every GetRow
		/// and GetGenRow overload relies on.
		/// </summary>
		public List<AchievementListRow> Rows = new List<AchievementListRow>();
		private class NestedAchievementList { // creates a private class for data, bascially for safety.
			internal static readonly AchievementList instance = new AchievementList();
		}

		/// <summary>
		/// Adds rows strictly in S1..S14 order; that order makes rowIds.S5 fetch index 4, the row
		/// with Id "5".
		/// </summary>
		private AchievementList() { // Constructor

			// Example: row S1 needs Value 2 and grants 2 through _HCReward and nothing through
			// _SCReward.
			Rows.Add(
				new AchievementListRow(
					"S1",		// ID
					"1",	// Id
					"2",	// Behaviour
					"2",	// Operator
					"2",	// Value
					"ATM_GENERAL_ACHIEVEMENT_1",	// Name
					"ATM_GENERAL_ACHIEVEMENT_DESC_1",	// Description
					"CgkIwIX9j4USEAIQAg",	// GPlayId
					"com.quatetromobile.airlinetycoon.achievement1",	// iOSId
					"0",	// SCReward
					"2"		// HCReward
				)
			);
			Rows.Add(
				new AchievementListRow(
					"S2",		// ID
					"2",	// Id
					"2",	// Behaviour
					"2",	// Operator
					"5",	// Value
					"ATM_GENERAL_ACHIEVEMENT_2",	// Name
					"ATM_GENERAL_ACHIEVEMENT_DESC_2",	// Description
					"CgkIwIX9j4USEAIQAw",	// GPlayId
					"com.quatetromobile.airlinetycoon.achievement2",	// iOSId
					"0",	// SCReward
					"5"		// HCReward
				)
			);
			Rows.Add(
				new AchievementListRow(
					"S3",		// ID
					"3",	// Id
					"2",	// Behaviour
					"2",	// Operator
					"10",	// Value
					"ATM_GENERAL_ACHIEVEMENT_3",	// Name
					"ATM_GENERAL_ACHIEVEMENT_DESC_3",	// Description
					"CgkIwIX9j4USEAIQBA",	// GPlayId
					"com.quatetromobile.airlinetycoon.achievement3",	// iOSId
					"0",	// SCReward
					"10"		// HCReward
				)
			);
			Rows.Add(
				new AchievementListRow(
					"S4",		// ID
					"4",	// Id
					"2",	// Behaviour
					"2",	// Operator
					"5",	// Value
					"ATM_GENERAL_ACHIEVEMENT_4",	// Name
					"ATM_GENERAL_ACHIEVEMENT_DESC_4",	// Description
					"CgkIwIX9j4USEAIQBQ",	// GPlayId
					"com.quatetromobile.airlinetycoon.achievement4",	// iOSId
					"1000",	// SCReward
					"0"		// HCReward
				)
			);
			Rows.Add(
				new AchievementListRow(
					"S5",		// ID
					"5",	// Id
					"2",	// Behaviour
					"2",	// Operator
					"10",	// Value
					"ATM_GENERAL_ACHIEVEMENT_5",	// Name
					"ATM_GENERAL_ACHIEVEMENT_DESC_5",	// Description
					"CgkIwIX9j4USEAIQBg",	// GPlayId
					"com.quatetromobile.airlinetycoon.achievement5",	// iOSId
					"3000",	// SCReward
					"0"		// HCReward
				)
			);
			Rows.Add(
				new AchievementListRow(
					"S6",		// ID
					"6",	// Id
					"2",	// Behaviour
					"2",	// Operator
					"15",	// Value
					"ATM_GENERAL_ACHIEVEMENT_6",	// Name
					"ATM_GENERAL_ACHIEVEMENT_DESC_6",	// Description
					"CgkIwIX9j4USEAIQBw",	// GPlayId
					"com.quatetromobile.airlinetycoon.achievement6",	// iOSId
					"9000",	// SCReward
					"0"		// HCReward
				)
			);
			// From S7 on, Behaviour 2 rows switch to Operator 1, and their Value figures 39, 26,
			// 52, 13 and later 7 are not ascending, unlike the Operator 2 rows.
			Rows.Add(
				new AchievementListRow(
					"S7",		// ID
					"7",	// Id
					"2",	// Behaviour
					"1",	// Operator
					"39",	// Value
					"ATM_GENERAL_ACHIEVEMENT_7",	// Name
					"ATM_GENERAL_ACHIEVEMENT_DESC_7",	// Description
					"CgkIwIX9j4USEAIQCA",	// GPlayId
					"com.quatetromobile.airlinetycoon.achievement7",	// iOSId
					"0",	// SCReward
					"2"		// HCReward
				)
			);
			Rows.Add(
				new AchievementListRow(
					"S8",		// ID
					"8",	// Id
					"2",	// Behaviour
					"1",	// Operator
					"26",	// Value
					"ATM_GENERAL_ACHIEVEMENT_8",	// Name
					"ATM_GENERAL_ACHIEVEMENT_DESC_8",	// Description
					"CgkIwIX9j4USEAIQCQ",	// GPlayId
					"com.quatetromobile.airlinetycoon.achievement8",	// iOSId
					"0",	// SCReward
					"2"		// HCReward
				)
			);
			Rows.Add(
				new AchievementListRow(
					"S9",		// ID
					"9",	// Id
					"2",	// Behaviour
					"1",	// Operator
					"52",	// Value
					"ATM_GENERAL_ACHIEVEMENT_9",	// Name
					"ATM_GENERAL_ACHIEVEMENT_DESC_9",	// Description
					"CgkIwIX9j4USEAIQCg",	// GPlayId
					"com.quatetromobile.airlinetycoon.achievement9",	// iOSId
					"0",	// SCReward
					"3"		// HCReward
				)
			);
			Rows.Add(
				new AchievementListRow(
					"S10",		// ID
					"10",	// Id
					"2",	// Behaviour
					"1",	// Operator
					"13",	// Value
					"ATM_GENERAL_ACHIEVEMENT_10",	// Name
					"ATM_GENERAL_ACHIEVEMENT_DESC_10",	// Description
					"CgkIwIX9j4USEAIQCw",	// GPlayId
					"com.quatetromobile.airlinetycoon.achievement10",	// iOSId
					"0",	// SCReward
					"3"		// HCReward
				)
			);
			// S11 to S13 are the only Behaviour 1 rows; Value rises 100, 250, 1000 and the
			// _SCReward rises with it to 2500, 5000, 10000.
			Rows.Add(
				new AchievementListRow(
					"S11",		// ID
					"11",	// Id
					"1",	// Behaviour
					"2",	// Operator
					"100",	// Value
					"ATM_GENERAL_ACHIEVEMENT_11",	// Name
					"ATM_GENERAL_ACHIEVEMENT_DESC_11",	// Description
					"CgkIwIX9j4USEAIQDA",	// GPlayId
					"com.quatetromobile.airlinetycoon.achievement11",	// iOSId
					"2500",	// SCReward
					"0"		// HCReward
				)
			);
			Rows.Add(
				new AchievementListRow(
					"S12",		// ID
					"12",	// Id
					"1",	// Behaviour
					"2",	// Operator
					"250",	// Value
					"ATM_GENERAL_ACHIEVEMENT_12",	// Name
					"ATM_GENERAL_ACHIEVEMENT_DESC_12",	// Description
					"CgkIwIX9j4USEAIQDQ",	// GPlayId
					"com.quatetromobile.airlinetycoon.achievement12",	// iOSId
					"5000",	// SCReward
					"0"		// HCReward
				)
			);
			Rows.Add(
				new AchievementListRow(
					"S13",		// ID
					"13",	// Id
					"1",	// Behaviour
					"2",	// Operator
					"1000",	// Value
					"ATM_GENERAL_ACHIEVEMENT_13",	// Name
					"ATM_GENERAL_ACHIEVEMENT_DESC_13",	// Description
					"CgkIwIX9j4USEAIQDg",	// GPlayId
					"com.quatetromobile.airlinetycoon.achievement13",	// iOSId
					"10000",	// SCReward
					"0"		// HCReward
				)
			);
			Rows.Add(
				new AchievementListRow(
					"S14",		// ID
					"14",	// Id
					"2",	// Behaviour
					"1",	// Operator
					"7",	// Value
					"ATM_GENERAL_ACHIEVEMENT_14",	// Name
					"ATM_GENERAL_ACHIEVEMENT_DESC_14",	// Description
					"CgkIwIX9j4USEAIQDw",	// GPlayId
					"com.quatetromobile.airlinetycoon.achievement14",	// iOSId
					"0",	// SCReward
					"7"		// HCReward
				)
			);
		}
		#region Get Rows
		/// <summary>
		/// Enum.Parse here is case-sensitive. An unknown name or null raises ArgumentException, and
		/// a numeric string such as "20" parses but overruns Rows, raising
		/// ArgumentOutOfRangeException, also an ArgumentException; each case logs and returns null.
		/// </summary>
		public IGoogle2uRow GetGenRow(string in_RowString)	// use pseudo function
		{
			IGoogle2uRow returnMe = null;		

			try {
				returnMe = Rows [(int)Enum.Parse (typeof(rowIds), in_RowString)];
			} catch (ArgumentException e) {	
				Debug.LogError (in_RowString + " is not a member of the rowIds enumeration.");
			}
			return returnMe;
		}
		/// <summary>
		/// Returns the row as the interface type; the enum value is cast straight to a list
		/// position, e.g. rowIds.S14 gives Rows[13].
		/// </summary>
		public IGoogle2uRow GetGenRow(rowIds in_RowID)	// use pseudo function
		{
			IGoogle2uRow returnMe = null;	

			try {
				returnMe = Rows [(int)in_RowID];
			} catch (KeyNotFoundException e) {	
				Debug.LogError ( in_RowID + " not found: " + e.Message );
			}
			return returnMe;
		}

		/// <summary>
		/// Same lookup as the enum GetGenRow, but typed as AchievementListRow so callers read
		/// fields such as _Value without a cast.
		/// </summary>
		public AchievementListRow GetRow(rowIds in_RowID)	// use pseudo function
		{
			AchievementListRow returnMe = null;	

			try {
				returnMe = Rows [(int)in_RowID];
			} catch (KeyNotFoundException e) {	
				Debug.LogError ( in_RowID + " not found: " + e.Message );
			}
			return returnMe;
		}

		/// <summary>
		/// For example, "S4" returns the row with _Value 5 and _SCReward 1000; any string that
		/// fails in Enum.Parse logs an error and returns null, so callers must check the result.
		/// </summary>
		public AchievementListRow GetRow(string in_RowString)	// use pseudo function
		{
			AchievementListRow returnMe = null;		

			try {
				returnMe = Rows [(int)Enum.Parse (typeof(rowIds), in_RowString)];
			} catch (ArgumentException e) {	
				Debug.LogError (in_RowString + " is not a member of the rowIds enumeration.");
			}
			return returnMe;
		}
		#endregion
	}

#endregion	// sheets

}
