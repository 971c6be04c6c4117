/*
 * Carries the FacilityType an event refers to. The value is fixed at construction and cannot
 * change.
 */
using Zendenor.Events;
using Zenrorel.AirlineTycoon.Configs;

namespace Zenrorel.AirlineTycoon.Events
{
	public class FacilityEventsManagerArgs : EventsManagerArgs
	{
		public FacilityEventsManagerArgs(FacilityType facilityType) {
			FacilityType = facilityType;
		}

		public FacilityType FacilityType { get; private set; }
	}
}
