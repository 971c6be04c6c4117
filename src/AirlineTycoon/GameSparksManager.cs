/*
 * Wraps the GameSparks client for the rest of the game: it forwards the client's availability
 * changes through ServerAvailable and, on request, performs a device authentication whose
 * successful reply is converted to an AuthenticaticationResponseVO and passed to Authenticated.
 * Both are plain delegate fields, so listeners attach with += and detach themselves.
 */
using GameSparks.Core;
using Zenrorel.AirlineTycoon.VO;
using System;
using UnityEngine;

namespace AirlineTycoon {
    public class GameSparksManager {
        public Action<bool> ServerAvailable;
        public Action<AuthenticaticationResponseVO> Authenticated;

        public GameSparksManager () {
            GS.GameSparksAvailable += OnGameSparksAvailable;
            GS.GameSparksAuthenticated += OnGameSparksAuthenticated;

            if (GS.Available) {
                if (ServerAvailable != null) {
                    ServerAvailable.Invoke(true);
                }
            }
        }

        public bool IsAvailable {
            get { return GS.Available; }
        }

        public bool IsAuthenticated {
            get { return GS.Authenticated; }
        }

        private void OnGameSparksAuthenticated(string userId) {
            Debug.Log("OnGameSparksAuthenticated: " + userId);
        }

        /// <summary>
        /// Forwards every change, including false when the connection is lost; a listener that
        /// wants only the first report must unsubscribe itself.
        /// </summary>
        private void OnGameSparksAvailable(bool available) {
            Debug.Log("OnGameSparksAvailable: " + available);
            if (ServerAvailable != null) {
                ServerAvailable.Invoke(available);
            }
        }

        public void Disconnect() {
            GS.Disconnect();
        }

        public void Reconnect() {
            GS.Reconnect();
        }

        /// <summary>
        /// The reply arrives later in the callback. On failure the message is only logged and
        /// Authenticated is not raised, so a waiting listener receives nothing.
        /// </summary>
        public void Authenticate () {
            new GameSparksDeviceAuthenticationServerRequest()
            .Send(delegate (GameSparksServerResponse response) {
                    if (response.Success) {
                        Debug.Log("Device Authenticated...");
                        if (Authenticated != null) {
                            Authenticated.Invoke(new AuthenticaticationResponseVOSerializer().Serialize(response.Data));
                        }
                    } else {
                        Debug.Log("Error Authenticating Device...");
                        Debug.Log(response.Message);
                    }
                });
        }
    }
}
