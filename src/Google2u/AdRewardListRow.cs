/*
 * Holds one parsed row with a string Id and two integer lists, built from raw cell strings by the
 * constructor. Each list cell is a comma-separated string that becomes a List<int> with one
 * element per non-empty entry. Afterwards the row is read back as text, either by column position
 * through the indexer and GetStringDataByIndex or by column name through GetStringData, and Length
 * reports the column count of 3.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
namespace Google2u
{
		/// <summary>
		/// Generated Google2u Row
		/// </summary>
		[Serializable]
		public class AdRewardListRow : IGoogle2uRow
		{
				/// <summary>
				/// Primitive property of adRewardList.Id
				/// </summary>
				public string _Id;
				/// <summary>
				/// Respective row element of _SCBracket
				/// </summary>
				public List<int> _SCBracket = new List<int>();
				/// <summary>
				/// Respective row element of _HCBracket
				/// </summary>
				public List<int> _HCBracket = new List<int>();
				/// <summary>
				/// Generated constructor.
				/// </summary>
				public AdRewardListRow (string __GOOGLEFU_ID, string __Id, string __SCBracket, string __HCBracket)
				{
						// __Id must not be null, since Trim is called on it; the same holds for
						// both bracket strings passed to Split.
						this._Id = __Id.Trim ();
						int _SCBracket_int_temp = 0;
						// RemoveEmptyEntries drops empty pieces, so "10,,30" gives two entries and
						// an empty cell gives an empty list; InvariantCulture keeps parsing the
						// same on every device locale.
						string[] _SCBracket_string_array_temp = __SCBracket.Split (",".ToCharArray (), StringSplitOptions.RemoveEmptyEntries);
						for (int _SCBracket_index = 0; _SCBracket_index < _SCBracket_string_array_temp.Length; _SCBracket_index++) {
								if (int.TryParse (_SCBracket_string_array_temp [_SCBracket_index], NumberStyles.Any, CultureInfo.InvariantCulture, out _SCBracket_int_temp)) {
										this._SCBracket.Add (_SCBracket_int_temp);
								} else {
										// A bad entry still adds 0 and logs, so the list keeps one
										// slot per entry: "10,x,30" becomes [10, 0, 30].
										this._SCBracket.Add (default(int));
										UnityEngine.Debug.LogError ("Failed To Convert _SCBracket string: " + _SCBracket_string_array_temp [_SCBracket_index] + " to int");
								}
						}
						int _HCBracket_int_temp = 0;
						string[] _HCBracket_string_array_temp = __HCBracket.Split (",".ToCharArray (), StringSplitOptions.RemoveEmptyEntries);
						for (int _HCBracket_index = 0; _HCBracket_index < _HCBracket_string_array_temp.Length; _HCBracket_index++) {
								if (int.TryParse (_HCBracket_string_array_temp [_HCBracket_index], NumberStyles.Any, CultureInfo.InvariantCulture, out _HCBracket_int_temp)) {
										this._HCBracket.Add (_HCBracket_int_temp);
								} else {
										this._HCBracket.Add (default(int));
										UnityEngine.Debug.LogError ("Failed To Convert _HCBracket string: " + _HCBracket_string_array_temp [_HCBracket_index] + " to int");
								}
						}
				}
				
				/// <summary>
				/// Fixed at 3 to match the indexes 0 to 2 handled by GetStringDataByIndex.
				/// </summary>
				public int Length {
						get { return 3; }
				}
				
				public string this [int i] {
						get { return GetStringDataByIndex (i); }
				}
				
				public string GetStringDataByIndex (int index)
				{
						string ret = string.Empty;
						// Any index outside 0 to 2 falls through and returns the empty string; for
						// list columns the text is List's own ToString, which gives the type name,
						// not the numbers.
						switch (index) {
						case 0:
								ret = _Id.ToString ();
								break;
						case 1:
								ret = _SCBracket.ToString ();
								break;
						case 2:
								ret = _HCBracket.ToString ();
								break;
						}
						return ret;
				}
				
				public string GetStringData (string colID)
				{
						string ret = string.Empty;
						// Names match exactly and case-sensitively; an unknown name returns the
						// empty string.
						switch (colID) {
						case "Id":
								ret = _Id.ToString ();
								break;
						case "SCBracket":
								ret = _SCBracket.ToString ();
								break;
						case "HCBracket":
								ret = _HCBracket.ToString ();
								break;
						}
						return ret;
				}
				
				public override string ToString ()
				{
						StringBuilder ret = new StringBuilder ();
						ret.Append ("{Id : ").Append (_Id.ToString ()).Append ("} ");
						ret.Append ("{SCBracket : ").Append (_SCBracket.ToString ()).Append ("} ");
						ret.Append ("{HCBracket : ").Append (_HCBracket.ToString ()).Append ("} ");
						return ret.ToString ();
				}
				

		}
}
