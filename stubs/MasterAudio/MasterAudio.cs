// Stand-in for Master Audio (DarkTonic.MasterAudio.MasterAudio): sound is a device, so nothing is heard;
// it keeps what is muted, readable back. Its state lives on a hidden DontDestroyOnLoad
// object, as the plug-in's own MasterAudio object does, so a reset engine starts it afresh.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public class MasterAudio : MonoBehaviour
	{
		public class Playlist
		{
			public string playlistName;
		}

		static MasterAudio instance;

		readonly List<string> mutedBuses = new List<string>();
		bool playlistsMuted;

		static MasterAudio Instance
		{
			get
			{
				if (instance == null)
				{
					GameObject go = new GameObject("MasterAudio");
					DontDestroyOnLoad(go);
					instance = go.AddComponent<MasterAudio>();
					go.AddComponent<PlaylistController>();
				}
				return instance;
			}
		}

		public static IList<string> MutedBuses { get { return Instance.mutedBuses; } }

		public static bool PlaylistsMuted { get { return Instance.playlistsMuted; } }

		public static PlaylistController OnlyPlaylistController
		{
			get { return Instance.GetComponent<PlaylistController>(); }
		}

		public static void PlaySound(string sType)
		{
		}

		public static void StopAllOfSound(string sType)
		{
		}

		public static void MuteBus(string busName)
		{
			if (!Instance.mutedBuses.Contains(busName))
				Instance.mutedBuses.Add(busName);
		}

		public static void UnmuteBus(string busName)
		{
			Instance.mutedBuses.Remove(busName);
		}

		public static void MuteAllPlaylists()
		{
			Instance.playlistsMuted = true;
		}

		public static void UnmuteAllPlaylists()
		{
			Instance.playlistsMuted = false;
		}
	}
}
