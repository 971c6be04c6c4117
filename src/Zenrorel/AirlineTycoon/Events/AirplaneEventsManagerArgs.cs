/*
 * Carries an airplane id for an event, set only in the constructor.
 */
using Zendenor.Events;

namespace Zenrorel.AirlineTycoon.Events
{
	public class AirplaneEventsManagerArgs : EventsManagerArgs
	{
		public AirplaneEventsManagerArgs(string airplaneId) {
			AirplaneId = airplaneId;
		}

	public string AirplaneId { get; private set; }
   }
}
