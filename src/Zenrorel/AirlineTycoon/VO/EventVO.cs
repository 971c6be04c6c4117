/*
 * Holds an event's id, theme prefab number, description, integer duration and an EventType
 * category, all freely settable.
 */
using Zenrorel.AirlineTycoon.Configs;

namespace Zenrorel.AirlineTycoon.VO {
	public class EventVO: IIdentifiableItemVO {
		
		public EventVO() {}

		public string Id { get; set; }

		public int ThemePrefabId { get; set; }

		public string Description { get; set; }

		public int Duration { get; set; }
		
		public EventType Type { get; set; }
	}
}
