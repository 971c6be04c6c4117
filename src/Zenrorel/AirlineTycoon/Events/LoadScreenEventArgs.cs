/*
 * Carries the int screen id to load, fixed at construction.
 */
using Zendenor.Events;

namespace Zenrorel.AirlineTycoon.Events
{
	public class LoadScreenEventArgs : EventsManagerArgs
	{
		public LoadScreenEventArgs(int screenId) {
			ScreenId = screenId;
		}

		public int ScreenId { get; private set; }
	}
}
