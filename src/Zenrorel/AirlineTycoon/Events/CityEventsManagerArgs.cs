/*
 * Carries a city id for an event, set only in the constructor.
 */
using Zendenor.Events;

namespace Zenrorel.AirlineTycoon.Events
{
	public class CityEventsManagerArgs : EventsManagerArgs
	{
		public CityEventsManagerArgs(string cityId) {
			CityId = cityId;
		}

		public string CityId { get; private set; }
	}
}
