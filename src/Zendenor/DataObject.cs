/*
 * Holds a tree of key/value data in a string-keyed dictionary, where values are primitives, lists
 * or nested dictionaries. The typed Add methods store values as given, except nested objects,
 * which are stored as their raw dictionaries so the tree holds no wrappers; each Add returns this
 * for chaining. The typed getters read a key back and return null when the key is missing or the
 * stored value has the wrong shape. On the way out they convert between the four numeric types and
 * wrap dictionaries as DataObject again.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Zendenor
{
	/// <summary>
	/// A data stored as key/value where value is allowed to be a value, an array or an other Data container.
	/// </summary>
	public class DataObject : IDataObject
	{
		/// <summary>
		/// The parameterless form starts from an empty Dictionary, so Add on an existing key throws
		/// ArgumentException; remove the key first to replace its value.
		/// </summary>
		public DataObject() : this(new Dictionary<string, object>())
		{
		}

		public DataObject(IDictionary<string, object> data)
		{
			// The dictionary is kept as given, not copied, so writes through this object show up
			// in the caller's dictionary and the reverse; GetDataObject relies on this to edit
			// nested data in place.
			this.Data = data;
		}

		/// <summary>
		/// The data as a raw IDictionary
		/// </summary>
		/// <value>The map.</value>
		public IDictionary<string, object> Data { get; protected set; }

		/// <summary>
		/// Every Add method passes straight to Data.Add, so behaviour on a duplicate or null key is
		/// the dictionary's; with the default Dictionary both throw.
		/// </summary>
		public virtual IDataObject Add(string key, object value)
		{
			Data.Add(key, value);
			return this;
		}

		public virtual IDataObject AddBoolean(string key, bool value)
		{
			Data.Add(key, value);
			return this;
		}

		public virtual IDataObject AddDate(string key, System.DateTime value)
		{
			Data.Add(key, value);
			return this;
		}

		public virtual IDataObject AddDouble(string key, double value)
		{
			Data.Add(key, value);
			return this;
		}

		public virtual IDataObject AddFloat(string key, float value)
		{
			Data.Add(key, value);
			return this;
		}

		public virtual IDataObject AddInt(string key, int value)
		{
			Data.Add(key, value);
			return this;
		}

		public virtual IDataObject AddLong(string key, long value)
		{
			Data.Add(key, value);
			return this;
		}

		public virtual IDataObject AddDoubleList(string key, IList<double> value)
		{
			Data.Add(key, value);
			return this;
		}

		public virtual IDataObject AddFloatList(string key, IList<float> value)
		{
			Data.Add(key, value);
			return this;
		}

		public virtual IDataObject AddIntList(string key, IList<int> value)
		{
			Data.Add(key, value);
			return this;
		}

		public virtual IDataObject AddLongList(string key, IList<long> value)
		{
			Data.Add(key, value);
			return this;
		}

		/// <summary>
		/// Stores the nested object's Data dictionary rather than the wrapper, so the tree stays
		/// plain and GetDataObject wraps it again on read; a null value throws
		/// NullReferenceException before anything is added.
		/// </summary>
		public virtual IDataObject AddDataObject(string key, IDataObject value)
		{
			Data.Add(key, value.Data);
			return this;
		}

		/// <summary>
		/// Stores a new List of the elements' dictionaries, which GetDataObjectList recognises by
		/// its IList&lt;IDictionary&lt;string, object&gt;&gt; shape; the list is built fully before
		/// Data.Add, so a null element throws with nothing stored.
		/// </summary>
		public virtual IDataObject AddDataObjectList(string key, IList<IDataObject> value)
		{
			IList<IDictionary<string, object>> dataList = new List<IDictionary<string, object>>();
			
			int count = value.Count;
			for (int i = 0; i < count; i++)
			{
				dataList.Add(value[i].Data);
			}
			Data.Add(key, dataList);
			return this;
		}

		public virtual IDataObject AddString(string key, string value)
		{
			Data.Add(key, value);
			return this;
		}

		public virtual IDataObject AddStringList(string key, IList<string> value)
		{
			Data.Add(key, value);
			return this;
		}

		public virtual bool ContainsKey(string key)
		{
			return Data.ContainsKey(key);
		}

		/// <summary>
		/// Scalar getters check through the virtual ContainsKey, so a subclass override changes
		/// them, while the list getters test Data directly. The type test is exact: a stored int 1
		/// or the string "true" both give null here.
		/// </summary>
		public virtual bool? GetBoolean(string name)
		{
			if(ContainsKey(name) && Data[name] is bool)
			{
				return (bool) Data[name];
			}
			return null;
		}

		public virtual System.DateTime? GetDate(string name)
		{
			if(ContainsKey(name) && Data[name] is System.DateTime)
			{
				return (System.DateTime) Data[name];
			}
			return null;
		}

		public virtual double? GetDouble(string name)
		{
			// IsNumber accepts double, float, int or long, and Convert widens or narrows to the
			// type asked for; a decimal, short or byte is not a number here and gives null.
			if(ContainsKey(name) && IsNumber(Data[name]))
			{
				return Convert.ToDouble(Data[name]);
			}
			return null;
		}

		public virtual IList<double> GetDoubleList(string name)
		{
            if (Data.ContainsKey(name))
            {
                // A list stored with the exact element type is returned as the same instance, so
                // changes to it change the stored data.
                if (Data[name] is IList<double>)
                {
                    return Data[name] as IList<double>;
                }
                // Otherwise only a list typed as IList<object> is converted; since IList<T> is not
                // covariant, a stored List<int> read as doubles fails this cast and the method
                // returns null.
                IList<object> objectList = GetObjectList(name);
                if (objectList != null)
                {
                    IList<double> doubleList = new List<double>();
					int count = objectList.Count;
					for(int i = 0; i < count; i++)
                    {
                        // Non-numeric elements are dropped, not turned into nulls, so the result
                        // can be shorter than the source; for example a List<object> of 1, "x" and
                        // 2.5 gives 1.0 and 2.5.
                        if (IsNumber(objectList[i]))
                        {
                            doubleList.Add(Convert.ToDouble(objectList[i]));
                        }
                    }
                    return doubleList;
                }
            }
            return null;
		}

		public virtual float? GetFloat(string name)
		{
			if(ContainsKey(name) && IsNumber(Data[name]))
			{
				return Convert.ToSingle(Data[name]);
			}
			return null;
		}

		public virtual IList<float> GetFloatList(string name)
		{
            if (Data.ContainsKey(name))
            {
                if (Data[name] is IList<float>)
                {
                    return Data[name] as IList<float>;
                }
                IList<object> objectList = GetObjectList(name);
                if (objectList != null)
                {
                    IList<float> floatList = new List<float>();
					int count = objectList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        if (IsNumber(objectList[i]))
                        {
                            floatList.Add(Convert.ToSingle(objectList[i]));
                        }
                    }
                    return floatList;
                }
            }
            return null;
		}

		public virtual int? GetInt(string name)
		{
			if(ContainsKey(name) && IsNumber(Data[name]))
			{
				// Convert.ToInt32 rounds doubles and floats to the nearest integer, ties to even,
				// and throws OverflowException outside the int range: a stored 7.6 gives 8, 2.5
				// gives 2, and a long of 5000000000 throws.
				return Convert.ToInt32(Data[name]);
			}
			return null;
		}

		public virtual IList<int> GetIntList(string name)
		{
            if (Data.ContainsKey(name))
            {
                if (Data[name] is IList<int>)
                {
                    return Data[name] as IList<int>;
                }
                IList<object> objectList = GetObjectList(name);
                if (objectList != null)
                {
                    IList<int> intList = new List<int>();
					int count = objectList.Count;
					for(int i = 0; i < count; i++)
                    {
                        if (IsNumber(objectList[i]))
                        {
                            // The same rounding and overflow rules hold for each element, so one
                            // out-of-range value makes the whole call throw; for example 1.4 and
                            // 3.5 give 1 and 4.
                            intList.Add(Convert.ToInt32(objectList[i]));
                        }
                    }
                    return intList;
                }
            }
            return null;
		}

		public virtual long? GetLong(string name)
		{
			if(ContainsKey(name) && IsNumber(Data[name]))
			{
				return Convert.ToInt64(Data[name]);
			}
			return null;
		}

		public virtual IList<long> GetLongList(string name)
		{
            if (Data.ContainsKey(name))
            {
                if (Data[name] is IList<long>)
                {
                    return Data[name] as IList<long>;
                }
                IList<object> objectList = GetObjectList(name);
                if (objectList != null)
                {
                    IList<long> longList = new List<long>();
					int count = objectList.Count;
					for(int i = 0; i < count; i++)
                    {
                        if (IsNumber(objectList[i]))
                        {
                            longList.Add(Convert.ToInt64(objectList[i]));
                        }
                    }
                    return longList;
                }
            }
            return null;
		}

		public virtual IDataObject GetDataObject(string name)
		{
			if (ContainsKey(name))
			{
				object value = Data[name];
				// An IDataObject stored directly is returned as is; a dictionary, which is how
				// AddDataObject stores values, gets a fresh wrapper on each call that shares the
				// stored dictionary.
				if (value is IDataObject)
				{
					return Data[name] as IDataObject;
				}
				if (value is IDictionary<string, object>)
				{
					return new DataObject(value as IDictionary<string, object>);
				}
			}
			return null;
		}

		public virtual IList<IDataObject> GetDataObjectList(string name)
		{
            if (Data.ContainsKey(name))
            {
                // Three stored shapes are accepted: a list of IDataObject returned as is, the list
                // of dictionaries that AddDataObjectList builds, and a list of objects mixing
                // both, where other elements are skipped.
                if (Data[name] is IList<IDataObject>)
                {
                    return Data[name] as IList<IDataObject>;
                }
                if (Data[name] is IList<IDictionary<string, object>>)
                {
                    IList<IDictionary<string, object>> dataList = Data[name] as IList<IDictionary<string, object>>;
                    IList<IDataObject> dataObjectList = new List<IDataObject>();
					int count = dataList.Count;
					for(int i = 0; i < count; i++)
                    {
                        dataObjectList.Add(new DataObject(dataList[i]));
                    }
                    return dataObjectList;
                }
                IList<object> objectList = GetObjectList(name);
                if (objectList != null)
                {
                    IList<IDataObject> dataList = new List<IDataObject>();
					int count = objectList.Count;
					for(int i = 0; i < count; i++)
                    {
                        if (objectList[i] is IDataObject)
                        {
                            dataList.Add(objectList[i] as IDataObject);
                        }
                        else if (objectList[i] is IDictionary<string, object>)
                        {
                            dataList.Add(new DataObject(objectList[i] as IDictionary<string, object>));
                        }
                    }
                    return dataList;
                }
            }
            return null;
		}

		public virtual string GetString(string name)
		{
			if (ContainsKey(name) && Data[name] is string)
			{
				return Data[name] as string;
			}
			return null;
		}

		public virtual IList<string> GetStringList(string name)
		{
            if (Data.ContainsKey(name))
            {
                if (Data[name] is IList<string>)
                {
                    return Data[name] as IList<string>;
                }
                IList<object> objectList = GetObjectList(name);
                if (objectList != null)
                {
                    IList<string> stringList = new List<string>();
					int count = objectList.Count;
					for(int i = 0; i < count; i++)
                    {
                        // Only real strings are kept; numbers in the list are skipped rather than
                        // turned into text, and null elements fail the is test and are skipped
                        // too.
                        if (objectList[i] is string)
                        {
                            stringList.Add(objectList[i] as string);
                        }
                    }
                    return stringList;
                }
            }
            return null;
		}

		private bool IsNumber(object o)
		{
			return o is double || o is float || o is int || o is long;
		}

		/// <summary>
		/// Returns null both for a missing key and for a value that is not an IList&lt;object&gt;,
		/// so callers treat the two cases alike.
		/// </summary>
		private IList<object> GetObjectList(string name)
		{
			if (Data.ContainsKey(name))
            {
                return Data[name] as IList<object>;
            }
            return null;
		}

		/// <summary>
		/// Removing a missing key is not an error, and Clear empties the shared dictionary, which
		/// also empties any dictionary handed in through the constructor.
		/// </summary>
		public virtual void Remove(string key)
		{
			Data.Remove(key);
		}

		public virtual void Clear()
		{
			Data.Clear();
		}
	}
}
