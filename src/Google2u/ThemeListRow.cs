/*
 * Holds one row of a three-column theme table: Id, Description and an integer Type. The
 * constructor trims the text cells and parses Type. Cells can then be read back as strings by
 * position, by column name, or all at once through ToString.
 */
namespace Google2u
{
	[System.Serializable]
	public class ThemeListRow : IGoogle2uRow
	{
		public string _Id;
		public string _Description;
		public int _Type;
		public ThemeListRow( string __GOOGLEFU_ID, 
							string __Id,
							string __Description,
							string __Type)
			{
				_Id = __Id.Trim();
				_Description = __Description.Trim();
				int tryParse;
				// Parsing accepts any number style in the invariant culture, so "1,000" gives
				// 1000; on failure _Type keeps its default 0 and an error is logged.
				if (int.TryParse(__Type, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out tryParse))
				{
					_Type = tryParse;
				}
				else
				{
					UnityEngine.Debug.LogError("Failed To Convert _Type string: " + __Type + " to int");
				}
			} // END CTOR
		public int Length { get { return 3; } }
		public string this[int i]{ get { return GetStringDataByIndex(i); } }
		/// <summary>
		/// Indexes 0 to 2 follow field order; any other index returns an empty string.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string result = string.Empty;
			switch (index)
			{
				case 0: result = _Id.ToString(); break;
				case 1: result = _Description.ToString(); break;
				case 2: result = _Type.ToString(); break;
				default: break;
			}
			return result;
		}
		/// <summary>
		/// Column names match case-sensitively, and an unknown name returns an empty string.
		/// </summary>
		public string GetStringData(string colID)
		{
			string result = string.Empty;
			switch (colID)
			{
			case "Id":
				result = _Id.ToString();				
			break;
			case "Description":
				result = _Description.ToString();				
			break;
			case "Type":
				result = _Type.ToString();				
			break;
				default: break;
			}
			return result;
		}
		public override string ToString ()
		{
			string result = string.Empty;
			result += "{Id : " + _Id.ToString() + "} ";
			result += "{Description : " + _Description.ToString() + "} ";
			result += "{Type : " + _Type.ToString() + "} ";
			return result;
		}
	}  // END ROW CLASS
}
