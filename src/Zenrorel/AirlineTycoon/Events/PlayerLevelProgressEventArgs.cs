/*
 * Carries a count of levels for a level progress event, fixed at construction.
 */
using Zendenor.Events;

namespace Zenrorel.AirlineTycoon.Events
{
	public class PlayerLevelProgressEventArgs : EventsManagerArgs
	{
		public PlayerLevelProgressEventArgs(int levels) {
			Levels = levels;
		}

		public int Levels { get; private set; }
	}
}
