// Stand-in for Master Audio (DarkTonic.MasterAudio.PlaylistController): the music player; it keeps the
// playlist started last (nothing is heard).
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public class PlaylistController : MonoBehaviour
	{
		// null until a playlist is started.
		public MasterAudio.Playlist CurrentPlaylist { get; private set; }

		public void StartPlaylist(string playlistName)
		{
			CurrentPlaylist = new MasterAudio.Playlist { playlistName = playlistName };
		}
	}
}
