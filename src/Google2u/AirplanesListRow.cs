/*
 * Holds one parsed row of twelve columns, converting each raw cell string in the constructor into
 * a string, number, bool or list field. Comma-separated cells become integer lists and
 * pipe-separated cells become trimmed string lists; single numeric and bool cells are parsed with
 * TryParse and left at their default when parsing fails, with an error logged. After construction
 * the fields are read back as text by position through the indexer and GetStringDataByIndex, or by
 * column name through GetStringData, and Length reports the column count that both lookups cover.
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
		public class AirplanesListRow : IGoogle2uRow
		{
				/// <summary>
				/// Primitive property of airplanesList.Id
				/// </summary>
				public string _Id;
				/// <summary>
				/// Primitive property of airplanesList.Name
				/// </summary>
				public string _Name;
				/// <summary>
				/// Respective row element of _Cost
				/// </summary>
				public List<int> _Cost = new List<int>();
				/// <summary>
				/// Respective row element of _CRAFTTIMElvl
				/// </summary>
				public List<int> _CRAFTTIMElvl = new List<int>();
				/// <summary>
				/// Primitive property of airplanesList.OrbitalTime
				/// </summary>
				public int _OrbitalTime;
				/// <summary>
				/// Primitive property of airplanesList.Purchasable
				/// </summary>
				public bool _Purchasable;
				/// <summary>
				/// Primitive property of airplanesList.Capacity
				/// </summary>
				public int _Capacity;
				/// <summary>
				/// Primitive property of airplanesList.Range
				/// </summary>
				public float _Range;
				/// <summary>
				/// Primitive property of airplanesList.UnlockAfterLevel
				/// </summary>
				public int _UnlockAfterLevel;
				/// <summary>
				/// Primitive property of airplanesList.AirplanePrefab
				/// </summary>
				public string _AirplanePrefab;
				/// <summary>
				/// Respective row element of _RequiredParts
				/// </summary>
				public List<string> _RequiredParts = new List<string>();
				/// <summary>
				/// Respective row element of _SalvagedParts
				/// </summary>
				public List<string> _SalvagedParts = new List<string>();
				/// <summary>
				/// Generated constructor.
				/// </summary>
				public AirplanesListRow (string __GOOGLEFU_ID, string __Id, string __Name, string __Cost, string __CRAFTTIMElvl, string __OrbitalTime, string __Purchasable, string __Capacity, string __Range, string __UnlockAfterLevel, string __AirplanePrefab, string __RequiredParts, string __SalvagedParts)
				{
						// __Id, __Name, __AirplanePrefab and every list cell must be non-null
						// because Trim or Split is called on them; the scalar cells may be null,
						// as TryParse then fails and only logs.
						this._Id = __Id.Trim ();
						this._Name = __Name.Trim ();
						int _Cost_int_temp = 0;
						// Empty pieces are dropped, so "100,,250" yields [100, 250] and an empty
						// cell yields an empty list.
						string[] _Cost_string_array_temp = __Cost.Split (",".ToCharArray (), StringSplitOptions.RemoveEmptyEntries);
						for (int _Cost_index = 0; _Cost_index < _Cost_string_array_temp.Length; _Cost_index++) {
								if (int.TryParse (_Cost_string_array_temp [_Cost_index], NumberStyles.Any, CultureInfo.InvariantCulture, out _Cost_int_temp)) {
										this._Cost.Add (_Cost_int_temp);
								} else {
										// An unparseable entry becomes 0 plus a logged error,
										// keeping positions aligned with the cell, e.g. "5,abc,9"
										// gives [5, 0, 9].
										this._Cost.Add (default(int));
										UnityEngine.Debug.LogError ("Failed To Convert _Cost string: " + _Cost_string_array_temp [_Cost_index] + " to int");
								}
						}
						int _CRAFTTIMElvl_int_temp = 0;
						string[] _CRAFTTIMElvl_string_array_temp = __CRAFTTIMElvl.Split (",".ToCharArray (), StringSplitOptions.RemoveEmptyEntries);
						for (int _CRAFTTIMElvl_index = 0; _CRAFTTIMElvl_index < _CRAFTTIMElvl_string_array_temp.Length; _CRAFTTIMElvl_index++) {
								if (int.TryParse (_CRAFTTIMElvl_string_array_temp [_CRAFTTIMElvl_index], NumberStyles.Any, CultureInfo.InvariantCulture, out _CRAFTTIMElvl_int_temp)) {
										this._CRAFTTIMElvl.Add (_CRAFTTIMElvl_int_temp);
								} else {
										this._CRAFTTIMElvl.Add (default(int));
										UnityEngine.Debug.LogError ("Failed To Convert _CRAFTTIMElvl string: " + _CRAFTTIMElvl_string_array_temp [_CRAFTTIMElvl_index] + " to int");
								}
						}
						int _OrbitalTime_int_temp = 0;
						// Unlike the list cells, a failed scalar parse assigns nothing, so the
						// field keeps its default of 0 and only the log records the problem.
						if (int.TryParse (__OrbitalTime, NumberStyles.Any, CultureInfo.InvariantCulture, out _OrbitalTime_int_temp)) {
								this._OrbitalTime = _OrbitalTime_int_temp;
						} else {
								UnityEngine.Debug.LogError ("Failed To Convert _OrbitalTime string: " + __OrbitalTime + " to int");
						}
						bool _Purchasable_bool_temp = false;
						// bool.TryParse accepts True or False in any letter case, so "TRUE" works
						// but "1" or "yes" fail and leave the field false.
						if (bool.TryParse (__Purchasable, out _Purchasable_bool_temp)) {
								this._Purchasable = _Purchasable_bool_temp;
						} else {
								UnityEngine.Debug.LogError ("Failed To Convert _Purchasable string: " + __Purchasable + " to bool");
						}
						int _Capacity_int_temp = 0;
						if (int.TryParse (__Capacity, NumberStyles.Any, CultureInfo.InvariantCulture, out _Capacity_int_temp)) {
								this._Capacity = _Capacity_int_temp;
						} else {
								UnityEngine.Debug.LogError ("Failed To Convert _Capacity string: " + __Capacity + " to int");
						}
						float _Range_float_temp = 0;
						// Parsing with InvariantCulture means the decimal point is a period, so
						// "12.5" reads as 12.5 whatever the device's locale.
						if (float.TryParse (__Range, NumberStyles.Any, CultureInfo.InvariantCulture, out _Range_float_temp)) {
								this._Range = _Range_float_temp;
						} else {
								UnityEngine.Debug.LogError ("Failed To Convert _Range string: " + __Range + " to float");
						}
						int _UnlockAfterLevel_int_temp = 0;
						if (int.TryParse (__UnlockAfterLevel, NumberStyles.Any, CultureInfo.InvariantCulture, out _UnlockAfterLevel_int_temp)) {
								this._UnlockAfterLevel = _UnlockAfterLevel_int_temp;
						} else {
								UnityEngine.Debug.LogError ("Failed To Convert _UnlockAfterLevel string: " + __UnlockAfterLevel + " to int");
						}
						this._AirplanePrefab = __AirplanePrefab.Trim ();
						// Parts use a pipe separator and each piece is trimmed after splitting; a
						// whitespace-only piece is not removed by RemoveEmptyEntries, so "Wing|
						// |Tail" gives ["Wing", "", "Tail"].
						string[] _RequiredParts_string_array_temp = __RequiredParts.Split ("|".ToCharArray (), StringSplitOptions.RemoveEmptyEntries);
						for (int _RequiredParts_index = 0; _RequiredParts_index < _RequiredParts_string_array_temp.Length; _RequiredParts_index++) {
								this._RequiredParts.Add (_RequiredParts_string_array_temp [_RequiredParts_index].Trim ());
						}
						string[] _SalvagedParts_string_array_temp = __SalvagedParts.Split ("|".ToCharArray (), StringSplitOptions.RemoveEmptyEntries);
						for (int _SalvagedParts_index = 0; _SalvagedParts_index < _SalvagedParts_string_array_temp.Length; _SalvagedParts_index++) {
								this._SalvagedParts.Add (_SalvagedParts_string_array_temp [_SalvagedParts_index].Trim ());
						}
				}
				
				/// <summary>
				/// Fixed at 12, matching the indexes 0 to 11 in GetStringDataByIndex and the twelve
				/// names in GetStringData.
				/// </summary>
				public int Length {
						get { return 12; }
				}
				
				public string this [int i] {
						get { return GetStringDataByIndex (i); }
				}
				
				public string GetStringDataByIndex (int index)
				{
						string ret = string.Empty;
						// Indexes follow the constructor's field order starting from Id; any value
						// outside 0 to 11 returns the empty string.
						switch (index) {
						case 0:
								ret = _Id.ToString ();
								break;
						case 1:
								ret = _Name.ToString ();
								break;
						case 2:
								// List columns return List's own ToString, which is the type name
								// rather than the elements.
								ret = _Cost.ToString ();
								break;
						case 3:
								ret = _CRAFTTIMElvl.ToString ();
								break;
						case 4:
								ret = _OrbitalTime.ToString ();
								break;
						case 5:
								ret = _Purchasable.ToString ();
								break;
						case 6:
								ret = _Capacity.ToString ();
								break;
						case 7:
								// float.ToString without a provider uses the current culture, so
								// the text may differ from the invariant format used when parsing,
								// e.g. 12,5 on a locale with a decimal comma.
								ret = _Range.ToString ();
								break;
						case 8:
								ret = _UnlockAfterLevel.ToString ();
								break;
						case 9:
								ret = _AirplanePrefab.ToString ();
								break;
						case 10:
								ret = _RequiredParts.ToString ();
								break;
						case 11:
								ret = _SalvagedParts.ToString ();
								break;
						}
						return ret;
				}
				
				public string GetStringData (string colID)
				{
						string ret = string.Empty;
						// Matching is exact and case-sensitive, so "cost" returns the empty
						// string, as does any name not listed.
						switch (colID) {
						case "Id":
								ret = _Id.ToString ();
								break;
						case "Name":
								ret = _Name.ToString ();
								break;
						case "Cost":
								ret = _Cost.ToString ();
								break;
						case "CRAFTTIMElvl":
								ret = _CRAFTTIMElvl.ToString ();
								break;
						case "OrbitalTime":
								ret = _OrbitalTime.ToString ();
								break;
						case "Purchasable":
								ret = _Purchasable.ToString ();
								break;
						case "Capacity":
								ret = _Capacity.ToString ();
								break;
						case "Range":
								ret = _Range.ToString ();
								break;
						case "UnlockAfterLevel":
								ret = _UnlockAfterLevel.ToString ();
								break;
						case "AirplanePrefab":
								ret = _AirplanePrefab.ToString ();
								break;
						case "RequiredParts":
								ret = _RequiredParts.ToString ();
								break;
						case "SalvagedParts":
								ret = _SalvagedParts.ToString ();
								break;
						}
						return ret;
				}
				
				public override string ToString ()
				{
						StringBuilder ret = new StringBuilder ();
						// Each column is written as "{Name : value} " with a trailing space, so
						// the result ends in a space; list columns print their type name.
						ret.Append ("{Id : ").Append (_Id.ToString ()).Append ("} ");
						ret.Append ("{Name : ").Append (_Name.ToString ()).Append ("} ");
						ret.Append ("{Cost : ").Append (_Cost.ToString ()).Append ("} ");
						ret.Append ("{CRAFTTIMElvl : ").Append (_CRAFTTIMElvl.ToString ()).Append ("} ");
						ret.Append ("{OrbitalTime : ").Append (_OrbitalTime.ToString ()).Append ("} ");
						ret.Append ("{Purchasable : ").Append (_Purchasable.ToString ()).Append ("} ");
						ret.Append ("{Capacity : ").Append (_Capacity.ToString ()).Append ("} ");
						ret.Append ("{Range : ").Append (_Range.ToString ()).Append ("} ");
						ret.Append ("{UnlockAfterLevel : ").Append (_UnlockAfterLevel.ToString ()).Append ("} ");
						ret.Append ("{AirplanePrefab : ").Append (_AirplanePrefab.ToString ()).Append ("} ");
						ret.Append ("{RequiredParts : ").Append (_RequiredParts.ToString ()).Append ("} ");
						ret.Append ("{SalvagedParts : ").Append (_SalvagedParts.ToString ()).Append ("} ");
						return ret.ToString ();
				}
				

		}
}
