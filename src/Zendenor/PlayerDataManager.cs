/*
 * Fans player data out to one or two IPlayerData savers and reads it back from whichever saver was
 * saved most recently. The constructor builds a single saver when both type arguments are the
 * same, and otherwise an online saver at index 0 and a local saver at index 1. Writes, Remove,
 * Clear and the SaveRate setter go to every saver in index order, while reads, ContainsKey, Data
 * and UpdateTime are served by GetUpToDatePlayerData. Load and Save start every saver and gather
 * their completion callbacks into one result, reported once after the last saver answers.
 */
using System;
using System.Collections.Generic;

namespace Zendenor
{
    /// <summary>
    /// The PlayerDataManager class that stores an LocalServer IPlayerData instance.
    /// </summary>
	public class PlayerDataManager<DATA_SAVER> : PlayerDataManager<DATA_SAVER, DATA_SAVER> where DATA_SAVER : IPlayerData, new()
	{
		
	}

    /// <summary>
    /// The PlayerDataManager class that stores an OnlineServer and an LocalServer IPlayerData instance.
    /// If both the OnlineServer and the LocalServer are of the same class, it will reference to a single instance.
    /// </summary>
	public class PlayerDataManager<LOCAL_DATA_SAVER, ONLINE_DATA_SAVER> : IDataObject, IPlayerData where LOCAL_DATA_SAVER : IPlayerData, new() where ONLINE_DATA_SAVER : IPlayerData, new()
    {
        /// <summary>
        /// Holds the savers in fixed order: online at 0 and local at 1, or one shared instance; its
        /// length is the number of answers the Load and Save callbacks wait for.
        /// </summary>
        private IPlayerData[] dataSavers;
        /// <summary>
        /// State of the Save in progress: the caller's callback, the OR of the savers' results so
        /// far, and how many savers have answered.
        /// </summary>
        private Action<bool> currentCallback;
        private bool currentCallbackResult;
        private int currentCallbackCount;
        /// <summary>
        /// The same three values for the Load in progress, kept apart so a Load and a Save can be
        /// waiting at once.
        /// </summary>
        private Action<bool> loadCallback;
        private bool loadCallbackResult;
        private int loadCallbackCount;

        public PlayerDataManager()
        {
            // When both type arguments are the same, one instance stands for both roles, so each
            // write reaches it once and the up-to-date check is skipped.
            if (typeof(LOCAL_DATA_SAVER) == typeof(ONLINE_DATA_SAVER))
            {
                dataSavers = new IPlayerData[1];
                dataSavers[0] = new LOCAL_DATA_SAVER();
            }
            else
            {
                dataSavers = new IPlayerData[2];
                dataSavers[0] = new ONLINE_DATA_SAVER();
                dataSavers[1] = new LOCAL_DATA_SAVER();
            }
            currentCallbackCount = 0;
        }

        public IDictionary<string, object> Data
        {
            get
            {
                // Data comes from the freshest saver, so which dictionary is returned can change
                // after a Save or Load.
                IPlayerData p = GetUpToDatePlayerData();
                return p.Data;
            }
        }

        public double UpdateTime
        {
            get
            {
                IPlayerData p = GetUpToDatePlayerData();
                return p.UpdateTime;
            }
        }

        public int SaveRate
        {
            get
            {
                IPlayerData p = GetUpToDatePlayerData();
                return p.SaveRate;
            }
            // Setting the rate stores it on each saver, but reading it returns only the freshest
            // saver's value.
            set
            {
                int count = dataSavers.Length;
                for (int i = 0; i < count; ++i)
                {
                    dataSavers[i].SaveRate = value;
                }
            }
        }

        public IPlayerData OnlineServer
        {
            get
            {
                // Index 0 is the online saver when there are two, and the shared one when there is
                // one.
                return dataSavers[0];
            }
        }

        public IPlayerData LocalServer
        {
            get
            {
                // With one saver both properties return the same instance.
                if (typeof(LOCAL_DATA_SAVER) == typeof(ONLINE_DATA_SAVER))
                {
                    return dataSavers[0];
                }
                else
                {
                    return dataSavers[1];
                }
            }
        }

        public IDataObject Add(string key, object value)
        {
            // The untyped Add is refused with NotSupportedException; only the typed Add methods
            // reach the savers.
            throw new NotSupportedException();
        }

        public IDataObject AddBoolean(string key, bool value)
        {
            // Each write goes to every saver in index order; if a saver throws, as the PlayerPrefs
            // saver does for types it does not support, later savers are not written and earlier
            // ones keep the value.
            int count = dataSavers.Length;
            for (int i = 0; i < count; ++i)
            {
                dataSavers[i].AddBoolean(key, value);
            }
            return this;
        }

        public IDataObject AddDate(string key, System.DateTime value)
        {
            int count = dataSavers.Length;
            for (int i = 0; i < count; ++i)
            {
                dataSavers[i].AddDate(key, value);
            }
            return this;
        }

        public IDataObject AddDouble(string key, double value)
        {
            int count = dataSavers.Length;
            for (int i = 0; i < count; ++i)
            {
                dataSavers[i].AddDouble(key, value);
            }
            return this;
        }

        public IDataObject AddFloat(string key, float value)
        {
            int count = dataSavers.Length;
            for (int i = 0; i < count; ++i)
            {
                dataSavers[i].AddFloat(key, value);
            }
            return this;
        }

        public IDataObject AddInt(string key, int value)
        {
            // The key "ts" is refused for ints because the savers keep their last-save time under
            // "ts", and a player value there would change which saver GetUpToDatePlayerData picks.
            if (key != "ts")
            {
                int count = dataSavers.Length;
                for (int i = 0; i < count; ++i)
                {
                    dataSavers[i].AddInt(key, value);
                }
                return this;
            }
            else
            {
                throw new Exception("Unable to add the key named ts");
            }
        }

        public IDataObject AddLong(string key, long value)
        {
            int count = dataSavers.Length;
            for (int i = 0; i < count; ++i)
            {
                dataSavers[i].AddLong(key, value);
            }
            return this;
        }

        public IDataObject AddDoubleList(string key, IList<double> value)
        {
            int count = dataSavers.Length;
            for (int i = 0; i < count; ++i)
            {
                dataSavers[i].AddDoubleList(key, value);
            }
            return this;
        }

        public IDataObject AddFloatList(string key, IList<float> value)
        {
            int count = dataSavers.Length;
            for (int i = 0; i < count; ++i)
            {
                dataSavers[i].AddFloatList(key, value);
            }
            return this;
        }

        public IDataObject AddIntList(string key, IList<int> value)
        {
            int count = dataSavers.Length;
            for (int i = 0; i < count; ++i)
            {
                dataSavers[i].AddIntList(key, value);
            }
            return this;
        }

        public IDataObject AddLongList(string key, IList<long> value)
        {
            int count = dataSavers.Length;
            for (int i = 0; i < count; ++i)
            {
                dataSavers[i].AddLongList(key, value);
            }
            return this;
        }

        public IDataObject AddDataObject(string key, IDataObject value)
        {
            int count = dataSavers.Length;
            for (int i = 0; i < count; ++i)
            {
                dataSavers[i].AddDataObject(key, value);
            }
            return this;
        }

        public IDataObject AddDataObjectList(string key, IList<IDataObject> value)
        {
            int count = dataSavers.Length;
            for (int i = 0; i < count; ++i)
            {
                dataSavers[i].AddDataObjectList(key, value);
            }
            return this;
        }

        public IDataObject AddString(string key, string value)
        {
            int count = dataSavers.Length;
            for (int i = 0; i < count; ++i)
            {
                dataSavers[i].AddString(key, value);
            }
            return this;
        }

        public IDataObject AddStringList(string key, IList<string> value)
        {
            int count = dataSavers.Length;
            for (int i = 0; i < count; ++i)
            {
                dataSavers[i].AddStringList(key, value);
            }
            return this;
        }

        public bool ContainsKey(string key)
        {
            // Checks only the freshest saver; with the PlayerPrefs saver this also counts its "ts"
            // entry as a present key.
            IPlayerData p = GetUpToDatePlayerData();
            return p.ContainsKey(key);
        }

        private IPlayerData GetUpToDatePlayerData()
        {
            // The local saver is the fallback, used when there is one saver or when no saver
            // reports a positive UpdateTime, for instance before any saver has been saved.
            IPlayerData data = LocalServer;
            int count = dataSavers.Length;
            if (count > 1)
            {
                // Starts below zero and also requires a positive time, so savers that report 0 for
                // never saved are never picked over the fallback.
                double updateTime = -1;
                for (int i = 0; i < count; ++i)
                {
                    double newUpdateTime = dataSavers[i].UpdateTime;
                    // Strict greater-than keeps the first saver on a tie, so with equal times the
                    // online saver at index 0 wins. Example: online 100 and local 250 pick local;
                    // online 300 and local 0 pick online; both 0 keep local.
                    if (newUpdateTime > updateTime && newUpdateTime > 0)
                    {
                        data = dataSavers[i];
                        updateTime = newUpdateTime;
                    }
                }
            }
            return data;
        }

        public bool? GetBoolean(string key)
        {
            IPlayerData p = GetUpToDatePlayerData();
            // Each getter forwards to the freshest saver, so its conversions and null rules are
            // that saver's, and a saver that does not support the type throws through here.
            if (p != null)
            {
                return p.GetBoolean(key);
            }
            return null;
        }

        public System.DateTime? GetDate(string key)
        {
            IPlayerData p = GetUpToDatePlayerData();
            if (p != null)
            {
                return p.GetDate(key);
            }
            return null;
        }
        public double? GetDouble(string key)
        {
            IPlayerData p = GetUpToDatePlayerData();
            if (p != null)
            {
                return p.GetDouble(key);
            }
            return null;
        }
        public IList<double> GetDoubleList(string key)
        {
            IPlayerData p = GetUpToDatePlayerData();
            if (p != null)
            {
                return p.GetDoubleList(key);
            }
            return null;
        }

        public float? GetFloat(string key)
        {
            IPlayerData p = GetUpToDatePlayerData();
            if (p != null)
            {
                return p.GetFloat(key);
            }
            return null;
        }

        public IList<float> GetFloatList(string key)
        {
            IPlayerData p = GetUpToDatePlayerData();
            if (p != null)
            {
                return p.GetFloatList(key);
            }
            return null;
        }

        public int? GetInt(string key)
        {
            IPlayerData p = GetUpToDatePlayerData();
            if (p != null)
            {
                return p.GetInt(key);
            }
            return null;
        }

        public IList<int> GetIntList(string key)
        {
            IPlayerData p = GetUpToDatePlayerData();
            if (p != null)
            {
                return p.GetIntList(key);
            }
            return null;
        }

        public long? GetLong(string key)
        {
            IPlayerData p = GetUpToDatePlayerData();
            if (p != null)
            {
                return p.GetLong(key);
            }
            return null;
        }

        public IList<long> GetLongList(string key)
        {
            IPlayerData p = GetUpToDatePlayerData();
            if (p != null)
            {
                return p.GetLongList(key);
            }
            return null;
        }

        public IDataObject GetDataObject(string key)
        {
            IPlayerData p = GetUpToDatePlayerData();
            if (p != null)
            {
                return p.GetDataObject(key);
            }
            return null;
        }

        public IList<IDataObject> GetDataObjectList(string key)
        {
            IPlayerData p = GetUpToDatePlayerData();
            if (p != null)
            {
                return p.GetDataObjectList(key);
            }
            return null;
        }

        public string GetString(string key)
        {
            IPlayerData p = GetUpToDatePlayerData();
            if (p != null)
            {
                return p.GetString(key);
            }
            return null;
        }

        public IList<string> GetStringList(string key)
        {
            IPlayerData p = GetUpToDatePlayerData();
            if (p != null)
            {
                return p.GetStringList(key);
            }
            return null;
        }

        public void Remove(string key)
        {
            // Removes from each saver, so a later read from whichever saver is freshest will not
            // see the key.
            int count = dataSavers.Length;
            for (int i = 0; i < count; ++i)
            {
                dataSavers[i].Remove(key);
            }
        }
        public void Clear()
        {
            // Clears each saver; for the PlayerPrefs saver this deletes every PlayerPrefs key, not
            // just those written here.
            int count = dataSavers.Length;
            for (int i = 0; i < count; ++i)
            {
                dataSavers[i].Clear();
            }
        }

        /// <summary>
        /// Loads the player data from every data saver.
        /// </summary>
        /// <param name="callback">Callback.</param>
        public void Load(Action<bool> callback)
        {
            // Load replaces the stored callback and resets the count, so one Load should finish
            // before the next starts; otherwise answers from the earlier run count toward the new
            // one.
            loadCallback = callback;
            loadCallbackResult = false;
            loadCallbackCount = 0;
            int count = dataSavers.Length;
            for (int i = 0; i < count; i++)
            {
                // All savers share OnLoad; a saver that answers at once, as the PlayerPrefs saver
                // does, runs OnLoad before the loop moves on, so the callback can fire inside this
                // call.
                dataSavers[i].Load(OnLoad);
            }
        }

        private void OnLoad(bool success)
        {
            // The result is true if any saver succeeded. Example with two savers: false then true
            // gives count 2 and reports true; the callback runs only on the second answer.
            loadCallbackResult |= success;
            ++loadCallbackCount;
            // A null callback still counts answers but reports nothing; a saver that never answers
            // leaves the callback uncalled.
            if (loadCallbackCount == dataSavers.Length && loadCallback != null)
            {
                loadCallback(loadCallbackResult);
            }
        }

        /// <summary>
        /// Saves the player data with every data saver.
        /// </summary>
        /// <param name="callback">Callback.</param>
        public void Save(Action<bool> callback)
        {
            // Save follows the same pattern as Load with its own fields, so the same rule applies:
            // let one Save finish before starting another.
            currentCallback = callback;
            currentCallbackResult = false;
            currentCallbackCount = 0;
            int count = dataSavers.Length;
            for (int i = 0; i < count; i++)
            {
                dataSavers[i].Save(OnSave);
            }
        }

        private void OnSave(bool success)
        {
            // Reports true when at least one saver wrote successfully, so a true result does not
            // mean every saver saved.
            currentCallbackResult |= success;
            ++currentCallbackCount;
            if (currentCallbackCount == dataSavers.Length && currentCallback != null)
            {
                currentCallback(currentCallbackResult);
            }
        }
	}
}
