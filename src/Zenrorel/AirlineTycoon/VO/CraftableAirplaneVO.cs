/*
 * Pairs a fixed aircraft definition with the player's airplane record, which can be replaced after
 * construction.
 */
using UnityEngine;

namespace Zenrorel.AirlineTycoon.VO {
    public class CraftableAirplaneVO {
        public AirplaneVO Airplane { get; private set; }
        public PlayerAirplaneVO PlayerAirplane { get; set; }

        public CraftableAirplaneVO(AirplaneVO airplane, PlayerAirplaneVO playerAirplane) {
            Airplane = airplane;
            PlayerAirplane = playerAirplane;
        }
    }
}
