/*
 * Stores player data in Unity's PlayerPrefs and also keeps a copy of each write in the inherited
 * dictionary. Only bool, float, int and string go through to PlayerPrefs; every other typed Add
 * and Get throws NotSupportedException. Reads, ContainsKey, Remove and Clear work on PlayerPrefs
 * directly, so values from earlier runs are visible without a real Load, and Save stamps the "ts"
 * time and flushes to disk.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Zendenor
{
    /// <summary>
    /// The UnityPlayerPrefsData class that stores a Zendenor IPlayerData into an Unity's PlayerPrefs.
    /// </summary>
	public class UnityPlayerPrefsData : DataObject, IDataObject, IPlayerData
	{
		public double UpdateTime
		{
			get
			{
                // PlayerPrefs has no double setter, so the time is kept as a round-trip "R" string
                // in the invariant culture; 12.25 is stored as "12.25" and read back exactly. A
                // missing key reads as 0, which PlayerDataManager treats as never saved.
                return PlayerPrefs.HasKey("ts") ? double.Parse(PlayerPrefs.GetString("ts"), CultureInfo.InvariantCulture) : 0;
			}
			private set
			{
				PlayerPrefs.SetString("ts", value.ToString("R", CultureInfo.InvariantCulture));
			}
		}
		
		public int SaveRate { get; set; }

		public override IDataObject AddBoolean(string key, bool value)
		{
            base.AddBoolean(key, value);
            // Booleans are stored as int 1 or 0, and GetBoolean compares with 1.
            PlayerPrefs.SetInt(key, value ? 1 : 0);
			return this;
		}
		
		public override IDataObject AddDate(string key, System.DateTime value)
		{
            base.AddDate(key, value);
            throw new NotSupportedException();
		}
		
		public override IDataObject AddDouble(string key, double value)
		{
            base.AddDouble(key, value);
            throw new NotSupportedException();
		}
		
		public override IDataObject AddFloat(string key, float value)
		{
            base.AddFloat(key, value);
            PlayerPrefs.SetFloat(key, value);
			return this;
		}
		
		public override IDataObject AddInt(string key, int value)
		{
            base.AddInt(key, value);
            PlayerPrefs.SetInt(key, value);
			return this;
		}
		
		public override IDataObject AddLong(string key, long value)
		{
            base.AddLong(key, value);
            throw new NotSupportedException();
		}
		
		public override IDataObject AddDoubleList(string key, IList<double> value)
		{
            base.AddDoubleList(key, value);
            throw new NotSupportedException();
		}
		
		public override IDataObject AddFloatList(string key, IList<float> value)
		{
            base.AddFloatList(key, value);
            throw new NotSupportedException();
		}
		
		public override IDataObject AddIntList(string key, IList<int> value)
		{
            base.AddIntList(key, value);
            throw new NotSupportedException();
		}
		
		public override IDataObject AddLongList(string key, IList<long> value)
		{
            base.AddLongList(key, value);
            throw new NotSupportedException();
		}
		
		public override IDataObject AddDataObject(string key, IDataObject value)
		{
            base.AddDataObject(key, value);
            throw new NotSupportedException();
		}

		public override IDataObject AddDataObjectList(string key, IList<IDataObject> value)
		{
            base.AddDataObjectList(key, value);
            throw new NotSupportedException();
		}
		
		public override IDataObject AddString(string key, string value)
		{
            base.AddString(key, value);
            PlayerPrefs.SetString(key, value);
			return this;
		}
		
		public override IDataObject AddStringList(string key, IList<string> value)
		{
            base.AddStringList(key, value);
            throw new NotSupportedException();
		}

		public override bool ContainsKey(string key)
		{
			// Looks in PlayerPrefs, not Data, so keys from earlier runs and the "ts" stamp count
			// as present.
			return PlayerPrefs.HasKey(key);
		}
		
		public override bool? GetBoolean(string key)
		{
            // Never returns null: a missing key reads as the PlayerPrefs default of 0 and so gives
            // false; GetFloat and GetInt likewise return their defaults for a missing key.
            return PlayerPrefs.GetInt(key) == 1;
		}
		
		public override System.DateTime? GetDate(string key)
		{
			throw new NotSupportedException();
		}
		
		public override double? GetDouble(string key)
		{
			throw new NotSupportedException();
		}

		public override IList<double> GetDoubleList(string key)
		{
			throw new NotSupportedException();
		}

		public override float? GetFloat(string key)
		{
			return PlayerPrefs.GetFloat(key);
		}
		
		public override IList<float> GetFloatList(string key)
		{
			throw new NotSupportedException();
		}
		
		public override int? GetInt(string key)
		{
			return PlayerPrefs.GetInt(key);
		}
		
		public override IList<int> GetIntList(string key)
		{
			throw new NotSupportedException();
		}
		
		public override long? GetLong(string key)
		{
			throw new NotSupportedException();
		}
		
		public override IList<long> GetLongList(string key)
		{
			throw new NotSupportedException();
		}
		
		public override IDataObject GetDataObject(string key)
		{
			throw new NotSupportedException();
		}
		
		public override IList<IDataObject> GetDataObjectList(string key)
		{
			throw new NotSupportedException();
		}
		
		public override string GetString(string key)
		{
			return PlayerPrefs.GetString(key);
		}
		
		public override IList<string> GetStringList(string key)
		{
			throw new NotSupportedException();
		}
		
		public override void Remove(string key)
		{
			// Deletes only from PlayerPrefs; the entry stays in the inherited Data dictionary.
			PlayerPrefs.DeleteKey(key);
		}

		public override void Clear()
		{
			// DeleteAll removes every PlayerPrefs key of the application, including "ts" and keys
			// not written through this class.
			PlayerPrefs.DeleteAll();
		}
		
		/// <summary>
		/// Loads the data. Values are read directly from the PlayerPrefs.
		/// </summary>
		/// <param name="callback">Callback.</param>
		public void Load(Action<bool> callback)
		{
            // Directly uses the data from the player prefs.
            callback(true);
		}
		
		/// <summary>
		/// Saves the PlayerPrefs.
		/// </summary>
		/// <param name="callback">Callback.</param>
		public void Save(Action<bool> callback)
		{
			// The time is stamped before PlayerPrefs.Save so the new "ts" is written in the same
			// flush; the callback always gets true.
			UpdateTime = Zendenor.DateTime.GetUTCTimeInSeconds();
			PlayerPrefs.Save();
            callback(true);
		}
	}
}
