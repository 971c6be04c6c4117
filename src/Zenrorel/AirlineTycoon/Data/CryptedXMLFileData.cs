/*
 * Keeps player data as an encrypted XML file under Unity's persistent data path, with synchronous
 * load and save that report through an optional callback. Load first converts an existing plain
 * XML file into the encrypted file and deletes the plain one. It then decrypts and deserializes
 * the encrypted file into Data, or reports false when that file is absent. Save stamps "ts" with
 * the current UTC seconds, serializes this object, encrypts it and overwrites the file.
 */
using System;
using System.IO;
using UnityEngine;
using Zendenor;

using TinyRoar.Framework;

namespace Zenrorel.AirlineTycoon.Data
{
    public class CryptedXMLFileData : DataObject, IPlayerData
    {
        public CryptedXMLFileData() {}

        static string defaultDataPath = Application.persistentDataPath + "/playerData.xml";
        static string cryptedDataPath = Application.persistentDataPath + "/playerData.crypt";

        public double UpdateTime 
        {
            get { return ContainsKey("ts") ? GetDouble("ts").Value : 0; }
            private set { AddDouble("ts", value); }
        }

        public int SaveRate 
        { 
            get; 
            set; 
        }

        public void Load(Action<bool> callback)
        {
            // Patch migrating from a previous save
            if (File.Exists(defaultDataPath))
            {
                // Migration runs before the read below, so a plain save found here is loaded in
                // the same call.
                Singleton<TinyRoar.Framework.Encrypt>.Instance.EncryptFile(defaultDataPath, cryptedDataPath);
                File.Delete(defaultDataPath);
            }

            if (File.Exists(cryptedDataPath))
            {
                byte[] save = File.ReadAllBytes(cryptedDataPath);
                string data = Singleton<TinyRoar.Framework.Encrypt>.Instance.DecryptStringFromBytes(save);

                XMLDataSerializer serializer = new XMLDataSerializer();
                IDataObject loadedDataObject = serializer.Deserialize(data);
                Data = loadedDataObject.Data;

                if (callback != null ) callback(true);
            }
            else
            {
                if (callback != null ) callback(false);
            }
        }

        public void Save(Action<bool> callback) 
        { 
            UpdateTime = Zendenor.DateTime.GetUTCTimeInSeconds();

            XMLDataSerializer serializer = new XMLDataSerializer();
            string data = serializer.Serialize(this);
            byte[] save = Singleton<TinyRoar.Framework.Encrypt>.Instance.EncryptStringToBytes(data);
            File.WriteAllBytes(cryptedDataPath, save);

            if (callback != null) callback(true);
        }

    }
}
