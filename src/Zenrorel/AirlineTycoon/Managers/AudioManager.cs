/*
 * Keeps the player's sound-effect and music switches in PlayerPrefs under "sound" and "music" as 1
 * or 0, and applies them to Master Audio: effects through the "SFX" bus, music through all
 * playlists. Initialize must run before the first sound so that a switched-off channel starts
 * muted. MuteAudio and UnmuteAudio silence and restore output for a while without changing the
 * saved switches.
 */
using DarkTonic.MasterAudio;
using Zenject;

namespace Zenrorel.AirlineTycoon.Managers {
    public class AudioManager : IInitializable {

        // Private Members
        bool isSoundEnabled {
            get {
                return UnityEngine.PlayerPrefs.GetInt("sound") == 1;
            }
            set {
                int val = 0;
                if (!value) {
                    val = 0;
                } else {
                    val = 1;
                }
                UnityEngine.PlayerPrefs.SetInt("sound", val);
            }
        }
        bool isMusicEnabled {
            get {
                return UnityEngine.PlayerPrefs.GetInt("music") == 1;
            }
            set {
                int val = 0;
                if (!value) {
                    val = 0;
                } else {
                    val = 1;
                }
                UnityEngine.PlayerPrefs.SetInt("music", val);
            }
        }

        // Public Properties
        public bool IsSoundEnabled { get { return isSoundEnabled; } }
        public bool IsMusicEnabled { get { return isMusicEnabled; } }

        // Public
        public void Initialize() {  
            // PlayerPrefs.GetInt returns 0 for a missing key, which the getters read as off, so
            // both switches are seeded to 1 and a first launch starts with audio on.
            if (!UnityEngine.PlayerPrefs.HasKey("sound")) {
                UnityEngine.PlayerPrefs.SetInt("sound", 1);
            }
            if (!UnityEngine.PlayerPrefs.HasKey("music")) {
                UnityEngine.PlayerPrefs.SetInt("music", 1);
            }

            if (!IsSoundEnabled) {
                MasterAudio.MuteBus("SFX");
            }

            if (!IsMusicEnabled) {
                MasterAudio.MuteAllPlaylists();
            }
        }

        public void StopSound(string name) {
            MasterAudio.StopAllOfSound(name);
        }

        public void PlaySound(string name) {
            MasterAudio.PlaySound(name);
        }

        public void PlaySong(string name) {
            // Starts the playlist only when none is current or a different one is; asking again
            // for the playlist already playing leaves it running instead of restarting it.
            if (DarkTonic.MasterAudio.MasterAudio.OnlyPlaylistController.CurrentPlaylist == null ||
                DarkTonic.MasterAudio.MasterAudio.OnlyPlaylistController.CurrentPlaylist.playlistName != name)
            {
                MasterAudio.OnlyPlaylistController.StartPlaylist(name);
            }
        }

        /// <summary>
        /// Flips and saves the switch first, then reads it back to choose mute or unmute, so the
        /// bus always matches what was stored.
        /// </summary>
        public void ToggleSFX() {
            isSoundEnabled = !isSoundEnabled;
            if (!IsSoundEnabled) {
                MasterAudio.MuteBus("SFX");
            } else
            {
                MasterAudio.UnmuteBus("SFX");
            }
        }

        public void ToggleMusic() {
            isMusicEnabled = !isMusicEnabled;
            if (!IsMusicEnabled) {
                MasterAudio.MuteAllPlaylists();
            } else {
                MasterAudio.UnmuteAllPlaylists();
            }
        }
        
        /// <summary>
        /// Only channels the player has switched on are touched, so UnmuteAudio never reopens a
        /// channel the player turned off.
        /// </summary>
        public void MuteAudio() {
            if (IsSoundEnabled) {
                MasterAudio.MuteBus("SFX");
            }
            if (IsMusicEnabled) {
                MasterAudio.MuteAllPlaylists();
            }
        }

        public void UnmuteAudio() {
            if (IsSoundEnabled) {
                MasterAudio.UnmuteBus("SFX");
            }
            if (IsMusicEnabled) {
                MasterAudio.UnmuteAllPlaylists();
            }
        }

    } // Class
} // NameSpace
