/*
 * Holds one row of a product table as typed fields that Unity can serialize. The constructor
 * receives every cell as a string, trims the text cells and parses the numeric, boolean and list
 * cells with invariant culture. A cell that fails to parse is logged and left at its default.
 * Afterwards the row can be read back as strings in one of three ways: by column position, by
 * column name, or as one combined line. The positions 0 to 9 and the column names follow the order
 * of the fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using UnityEngine;

namespace Google2u
{
    /// <summary>
    /// Marked serializable so Unity can store the public fields below with an asset or object that
    /// holds rows.
    /// </summary>
    [Serializable]
    public class IAPListRow : IGoogle2uRow
    {
        public string _Id;
        /// <summary>
        /// Left at 0 if the cell does not parse. NumberStyles.Any allows group separators, so
        /// "1,999.50" becomes 1999.5.
        /// </summary>
        public float _Cost;
        public string _CurrencyCode;
        public int _BonusPercent;
        public int _Parcels;
        /// <summary>
        /// Initialised here so the constructor can append to it; an empty or all-comma cell leaves
        /// it empty.
        /// </summary>
        public List<int> _Amount = new List<int>();
        public string _IOSProductId;
        public string _GooglePlayProductId;
        /// <summary>
        /// Left false unless the cell parses as a boolean.
        /// </summary>
        public bool _IsPopular;
        public bool _IsBestValue;
		
        /// <summary>
        /// Every argument is used as text, so Trim and Split need each string to be non-null. A
        /// failed parse only logs, so a row is always built, possibly with default values.
        /// </summary>
        public IAPListRow(string __GOOGLEFU_ID, string __Id, string __Cost, string __CurrencyCode, string __BonusPercent, string __Parcels, string __Amount, string __IOSProductId, string __GooglePlayProductId, string __IsPopular, string __IsBestValue)
        {
            _Id = __Id.Trim();
            float _Cost_PARSED = 0;
            // Invariant culture makes "4.99" read as 4.99 whatever the device locale is.
            if (float.TryParse(__Cost, NumberStyles.Any, CultureInfo.InvariantCulture, out _Cost_PARSED))
            {
                _Cost = _Cost_PARSED;
            }
            else
            {
                Debug.LogError("Failed To Convert _Cost string: "+ __Cost +" to float");
            }
                
            _CurrencyCode = __CurrencyCode.Trim();
            int _BonusPercent_PARSED = 0;
            if (int.TryParse(__BonusPercent, NumberStyles.Any, CultureInfo.InvariantCulture, out _BonusPercent_PARSED))
            {
                _BonusPercent = _BonusPercent_PARSED;
            }
            else
            {
                Debug.LogError("Failed To Convert _BonusPercent string: "+ __BonusPercent +" to int");
            }
                
            int _Parcels_PARSED = 0;
            if (int.TryParse(__Parcels, NumberStyles.Any, CultureInfo.InvariantCulture, out _Parcels_PARSED))
            {
                _Parcels = _Parcels_PARSED;
            }
            else
            {
                Debug.LogError("Failed To Convert _Parcels string: "+ __Parcels +" to int");
            }
                
            int _Amount_PARSED = 0;
            // RemoveEmptyEntries drops the empty pieces between doubled or trailing commas. For
            // example, "10, 20,,x" gives the pieces "10", " 20" and "x".
            string[] _AmountSplit = __Amount.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < _AmountSplit.Length; i++)
            {
                // NumberStyles.Any allows surrounding whitespace, so " 20" parses to 20.
                if (int.TryParse(_AmountSplit[i], NumberStyles.Any, CultureInfo.InvariantCulture, out _Amount_PARSED))
                {
                    _Amount.Add(_Amount_PARSED);
                }
                else
                {
                    // A 0 is stored in place of the bad piece so later entries keep their
                    // positions. "10, 20,,x" therefore yields [10, 20, 0] and one logged error.
                    _Amount.Add(0);
                    Debug.LogError("Failed To Convert _Amount string: "+ _AmountSplit[i] +" to int");
                }
            }
            _IOSProductId = __IOSProductId.Trim();
            _GooglePlayProductId = __GooglePlayProductId.Trim();
            bool _IsPopular_PARSED = false;
            // bool.TryParse accepts "true" or "false" in any letter case. Other text such as "1"
            // or "yes" fails and leaves the field false.
            if (bool.TryParse(__IsPopular, out _IsPopular_PARSED))
            {
                _IsPopular = _IsPopular_PARSED;
            }
            else
            {
                Debug.LogError("Failed To Convert _IsPopular string: "+ __IsPopular +" to bool");
            }
                
            bool _IsBestValue_PARSED = false;
            if (bool.TryParse(__IsBestValue, out _IsBestValue_PARSED))
            {
                _IsBestValue = _IsBestValue_PARSED;
            }
            else
            {
                Debug.LogError("Failed To Convert _IsBestValue string: "+ __IsBestValue +" to bool");
            }
                
        }

        /// <summary>
        /// Ten matches the positions 0 to 9 handled by GetStringDataByIndex.
        /// </summary>
        public int Length{get{ return 10;}}

        /// <summary>
        /// Read-only; it returns the same text as GetStringDataByIndex.
        /// </summary>
        public string this[int i]{get { return GetStringDataByIndex(i);}}

        /// <summary>
        /// Any index outside 0 to 9 falls through the switch and returns the empty string.
        /// </summary>
        public string GetStringDataByIndex(int index)
        {
            string returnValue = string.Empty; 
            switch(index)
            {
                case 0:
                    returnValue = _Id.ToString(); 
                    break;
                case 1:
                    // ToString is called without a culture, so the number is formatted in the
                    // current culture rather than the invariant culture used for parsing.
                    returnValue = _Cost.ToString(); 
                    break;
                case 2:
                    returnValue = _CurrencyCode.ToString(); 
                    break;
                case 3:
                    returnValue = _BonusPercent.ToString(); 
                    break;
                case 4:
                    returnValue = _Parcels.ToString(); 
                    break;
                case 5:
                    returnValue = _Amount.ToString(); 
                    break;
                case 6:
                    returnValue = _IOSProductId.ToString(); 
                    break;
                case 7:
                    returnValue = _GooglePlayProductId.ToString(); 
                    break;
                case 8:
                    returnValue = _IsPopular.ToString(); 
                    break;
                case 9:
                    returnValue = _IsBestValue.ToString(); 
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Column names are the field names without the leading underscore, and they must match
        /// exactly, including letter case. Any other name returns the empty string.
        /// </summary>
        public string GetStringData(string colID)
        {
            string returnValue = string.Empty;
            switch(colID)
            {
                // The position of default makes no difference, since a C# switch tests every case
                // label before using it.
                default:
                    break;
                case "Id":
                    returnValue = _Id.ToString();
                    break;
                case "Cost":
                    returnValue = _Cost.ToString();
                    break;
                case "CurrencyCode":
                    returnValue = _CurrencyCode.ToString();
                    break;
                case "BonusPercent":
                    returnValue = _BonusPercent.ToString();
                    break;
                case "Parcels":
                    returnValue = _Parcels.ToString();
                    break;
                case "Amount":
                    returnValue = _Amount.ToString();
                    break;
                case "IOSProductId":
                    returnValue = _IOSProductId.ToString();
                    break;
                case "GooglePlayProductId":
                    returnValue = _GooglePlayProductId.ToString();
                    break;
                case "IsPopular":
                    returnValue = _IsPopular.ToString();
                    break;
                case "IsBestValue":
                    returnValue = _IsBestValue.ToString();
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Builds "{Name : value} " for each column in positional order, so the result ends with a
        /// space.
        /// </summary>
        public override string ToString()
        {
            string returnAsString = string.Empty;
            returnAsString = returnAsString + "{Id : " + _Id.ToString() + "} ";
            returnAsString = returnAsString + "{Cost : " + _Cost.ToString() + "} ";
            returnAsString = returnAsString + "{CurrencyCode : " + _CurrencyCode.ToString() + "} ";
            returnAsString = returnAsString + "{BonusPercent : " + _BonusPercent.ToString() + "} ";
            returnAsString = returnAsString + "{Parcels : " + _Parcels.ToString() + "} ";
            returnAsString = returnAsString + "{Amount : " + _Amount.ToString() + "} ";
            returnAsString = returnAsString + "{IOSProductId : " + _IOSProductId.ToString() + "} ";
            returnAsString = returnAsString + "{GooglePlayProductId : " + _GooglePlayProductId.ToString() + "} ";
            returnAsString = returnAsString + "{IsPopular : " + _IsPopular.ToString() + "} ";
            returnAsString = returnAsString + "{IsBestValue : " + _IsBestValue.ToString() + "} ";
            return returnAsString;
        }
    }

}
