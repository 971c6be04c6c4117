/*
 * Declares a keyed store whose values are booleans, dates, numbers, strings, typed lists or nested
 * IDataObject instances. Each Add method returns IDataObject, so calls can be chained, as in
 * obj.AddInt("a", 1).AddString("b", "x").
 */
using System.Collections.Generic;

namespace Zendenor
{
	/// <summary>
	/// A data stored as key/value where value is allowed to be a value, an array or an other Data container.
	/// </summary>
	public interface IDataObject
	{
		IDictionary<string, object> Data { get; }

		IDataObject AddBoolean(string key, bool value);
		IDataObject AddDate(string key, System.DateTime value);
		IDataObject AddDouble(string key, double value);
		IDataObject AddFloat(string key, float value);
		IDataObject AddInt(string key, int value);
		IDataObject AddLong(string key, long value);
		IDataObject AddDoubleList(string key, IList<double> value);
		IDataObject AddFloatList(string key, IList<float> value);
		IDataObject AddIntList(string key, IList<int> value);
		IDataObject AddLongList(string key, IList<long> value);
		IDataObject AddDataObject(string key, IDataObject value);
		IDataObject AddDataObjectList(string key, IList<IDataObject> value);
		IDataObject AddString(string key, string value);
		IDataObject AddStringList(string key, IList<string> value);

		bool ContainsKey(string key);
		/// <summary>
		/// The value getters return nullable types such as bool? and int?, and the list, string and
		/// object getters return references. So every getter's signature allows a null result that
		/// callers can test for.
		/// </summary>
		bool? GetBoolean(string name);
		System.DateTime? GetDate(string name);
		double? GetDouble(string name);
		IList<double> GetDoubleList(string name);
		float? GetFloat(string name);
		IList<float> GetFloatList(string name);
		int? GetInt(string name);
		IList<int> GetIntList(string name);
		long? GetLong(string name);
		IList<long> GetLongList(string name);
		IDataObject GetDataObject(string name);
		IList<IDataObject> GetDataObjectList(string name);
		string GetString(string name);
		IList<string> GetStringList(string name);

		void Remove(string key);
		void Clear();
	}
}
