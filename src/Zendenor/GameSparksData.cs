/*
 * Keeps player save data in a GameSparks-backed DataObject and moves it to and from the server
 * with the "LoadSavegame" and "WriteSavegame" requests. If the client is already authenticated,
 * Load and Save send their request at once. If it is not authenticated but the connection probe
 * succeeds, the work is flagged and runs when the GameSparks authentication event fires. With no
 * connection, the callback runs right away. Saves are throttled by SaveRate seconds, and each
 * stored callback is invoked once and then cleared.
 */
using System;
using System.Net;

using GameSparks;
using GameSparks.Core;

using UnityEngine;
using Zenrorel.AirlineTycoon;
using AirlineTycoon;

namespace Zendenor
{
    public class GameSparksData : DataObject, IPlayerData
    {
        /// <summary>
        /// Default throttle interval in seconds, compared against GetUTCTimeInSeconds in Save.
        /// </summary>
        private const int saveRate = 60;
        /// <summary>
        /// UTC seconds of the last Save that passed the throttle; it starts at 0, so the first Save
        /// passes for any current time past SaveRate.
        /// </summary>
        private double lastSaveTime;
        /// <summary>
        /// Set while a load or save waits for authentication; OnGameSparksAuthenticated runs the
        /// pending work and clears it.
        /// </summary>
        private bool doLoad;
        private bool doSave;
        /// <summary>
        /// Held until the matching server response arrives, then invoked once and set to null.
        /// </summary>
        private Action<bool> loadCallback;
        private Action<bool> saveCallback;

        public GameSparksData()
        {
            SaveRate = saveRate;
        }

        public int SaveRate 
        { 
            get; 
            set; 
        }

        public double UpdateTime
        {
            get
            {
                // Reads the "ts" stamp written by SaveServerData; the int cast drops fractional
                // seconds, and a missing key yields 0.
                return ContainsKey("ts") ? (int)GetDouble("ts").Value : 0;
            }

            private set
            {
                AddDouble("ts", value);
            }
        }

        /// <summary>
        /// Removes the authentication handler that Load or Save may have added to the static GS
        /// event.
        /// </summary>
        ~GameSparksData()
        {
            GS.GameSparksAuthenticated -= OnGameSparksAuthenticated;
        }

        /// <summary>
        /// Sends a 5-second HTTP GET to the URL in the GAME_INTERNET_CHECK_URL environment
        /// variable, or to a fixed local URL when it is unset. Only a 200 response counts as
        /// online; any exception from GetResponse, such as a timeout or an error status, yields
        /// false.
        /// </summary>
        private bool InternetAvailable()
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(Environment.GetEnvironmentVariable("GAME_INTERNET_CHECK_URL") ?? "http://localhost/");
                webRequest.Timeout = 5000;
                webRequest.Credentials = CredentialCache.DefaultNetworkCredentials;
                using (HttpWebResponse response = (HttpWebResponse) webRequest.GetResponse())
                {
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch
            {
                return false;
            }
        }

        public void Load(Action<bool> callback) 
        { 
            // If the user is already authenticate we could load it
            if (GS.Authenticated) 
            { 
                loadCallback = callback;
                LoadServerData();
            }
            else if (InternetAvailable()) 
            {
                doLoad = true;
                loadCallback = callback;
                GS.GameSparksAuthenticated += OnGameSparksAuthenticated;
            }
            else
            {
                // If we don't have any internet connection, we could not make a decent load
                callback(false);
            }
        }

        private void OnGameSparksAuthenticated(string userId)
        {
            // Unsubscribes first so the pending work runs once; a pending load is sent before a
            // pending save.
            GS.GameSparksAuthenticated -= OnGameSparksAuthenticated;

            if (doLoad)
            {
                LoadServerData();
                doLoad = false;
            }

            if (doSave)
            {
                SaveServerData();
                doSave = false;
            }
        }

        private void LoadServerData()
        {
            // Stays false unless the response holds a non-null "SaveGame" object, so a successful
            // request without a save still reports false.
            bool responseStatus = false;
            GameSparksServerRequest request = new GameSparksServerRequest("LoadSavegame");
            request.Send((response) => {

                if (response.Success)
                {
                    if (response.Data.ContainsKey("SaveGame"))
                    {
                        var serverData = response.Data.GetDataObject("SaveGame");
                        if (serverData != null)
                        {
                            // Replaces this object's contents with the server save; the server
                            // time is added afterwards so it lands in the new data.
                            Data = serverData.Data;
                            responseStatus = true;
                        }
                    }

                    if (response.Data.ContainsKey("UTCTime"))
                    {
                        double serverTime = response.Data.GetDouble("UTCTime").Value;
                        AddDouble("_ServerUTCTime", serverTime);
                    }
                }
                else
                {
                    Debug.LogError("Unable to load the savegame on server");
                }

                if (loadCallback != null)
                {
                    loadCallback(responseStatus);
                    loadCallback = null;
                }
            });
        }

        public void Save(Action<bool> callback) 
        { 
            // Throttle: with lastSaveTime 1000 and SaveRate 60, a save is tried only once the
            // clock passes 1060; earlier calls report true without saving.
            if (lastSaveTime + SaveRate < DateTime.GetUTCTimeInSeconds())
            {
                if (GS.Authenticated)
                {
                    saveCallback = callback;
                    SaveServerData();
                }
                else if (InternetAvailable()) 
                {
                    doSave = true;
                    saveCallback = callback;
                    GS.GameSparksAuthenticated += OnGameSparksAuthenticated;
                }
                else
                {
                    // If we don't have any internet connection, don't make a silly save
                    callback(true);
                }

                // Stamped for every attempt that passed the throttle, including the offline one,
                // so the next attempt waits a full SaveRate.
                lastSaveTime = DateTime.GetUTCTimeInSeconds();
            }
            else
            {
                // Within the save rate of the last save, no new save is made, as without internet
                callback(true);
            }
        }

        private void SaveServerData()
        {
            // Stamps "ts" before this object is attached to the request, so the uploaded copy
            // carries the save time.
            UpdateTime = DateTime.GetUTCTimeInSeconds();
            GameSparksServerRequest request = new GameSparksServerRequest("WriteSavegame");
            request.Data.AddDataObject("SaveGame", this);
            request.Send((response) => {
                if (!response.Success)
                {
                    Debug.LogError("Unable to write the savegame on server");
                }

                if (saveCallback != null)
                {
                    saveCallback(response.Success);
                    saveCallback = null;
                }
            });
        }
    }

}
