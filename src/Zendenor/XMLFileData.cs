using System;
using System.IO;
using UnityEngine;

namespace Zendenor
{
    /// <summary>
    /// The XMLFileData class that stores and load a Zendenor IPlayerData into an XML file.
    /// </summary>
    public class XMLFileData : DataObject, IDataObject, IPlayerData
    {
        ///<summary>
        ///The default XML data path, should be to use in all cases (Save and Load).
        ///</summary>
        private static string defaultDataPath = Application.persistentDataPath + "/playerData.xml";

        public double UpdateTime
        {
            get
            {
                return Data.ContainsKey("ts") ? GetDouble("ts").Value : 0;
            }
            private set
            {
                AddDouble("ts", value);
            }
        }

		public int SaveRate { get; set; }

		/// <summary>
		/// Loads the XML file. Data from the XML file will be stored into Data.
		/// </summary>
		/// <param name="callback">Callback.</param>
		public void Load (System.Action<bool> callback)
		{
            if (File.Exists(defaultDataPath))
            {
                string xml = File.ReadAllText(defaultDataPath);
                XMLDataSerializer serializer = new XMLDataSerializer();
                IDataObject src = serializer.Deserialize(xml);
                Data = src.Data;
                if (callback != null)
                {
                    callback(true);
                }
            }
            else if (callback != null)
            {
                callback(false);
            }
		}

        /// <summary>
        /// Saves the Data into the XML file.
        /// </summary>
        /// <param name="callback">Callback.</param>
        public void Save (System.Action<bool> callback)
        {
            UpdateTime = Zendenor.DateTime.GetUTCTimeInSeconds();
            XMLDataSerializer serializer = new XMLDataSerializer();
            String xml = serializer.Serialize(this);
            File.WriteAllText(defaultDataPath, xml);

            if (callback != null)
            {
                callback(true);
            }
        }
    }
}
