/*
 * Ties an id to a list of FlightVO destinations; neither property can be replaced after
 * construction, though the list itself stays mutable.
 */
using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.VO {
	public class PlayerAirplaneDestinationsVO: IIdentifiableItemVO {

		public PlayerAirplaneDestinationsVO(string id, IList<FlightVO> destinations) {
			Id = id;
			Destinations = destinations;
		}

		public string Id { get; private set; }

		public IList<FlightVO> Destinations { get; private set; }
	}
}
