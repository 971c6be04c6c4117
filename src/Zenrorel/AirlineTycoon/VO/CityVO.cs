/*
 * Static configuration of a city: its name, latitude and longitude, world-map placement, region,
 * parts and unlock level. It also holds per-level popularity, cost, time and terminal lists,
 * indexed by level.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zenrorel.AirlineTycoon.VO {
    public class CityVO : IIdentifiableItemVO {
        private const float mapWidth = 2048;
        private const float mapHeight = 1024;
        private const float xOffset = -64f;
        private const float yOffset = -78f;

        public string Id { get; set; }
        public string Name { get; set; }
        public float Latitude { get; set; }
        public float Longitude { get; set; }
        /// <summary>
        /// Scales the normalized position to the 2048×1024 map, then shifts it by fixed offsets.
        /// Longitude 90 and latitude 45 give (0.25, 0.25), which becomes (512 − 64, 256 − 78) =
        /// (448, 178).
        /// </summary>
        public Vector2 Coords {
            get {
                Vector2 normalizedCoords = NormalizedCoords;
                return new Vector2((normalizedCoords.x * mapWidth) + xOffset, (normalizedCoords.y * mapHeight) + yOffset);
            }
        }
        public Vector2 NormalizedCoords { get { return new Vector2(Longitude / 360, Latitude / 180); } }
        /// <summary>
        /// Divides latitude by 360 like longitude, so both axes share one scale and y is half the
        /// NormalizedCoords value.
        /// </summary>
        public Vector2 FlattenNormalizedCoords { get { return new Vector2(Longitude / 360, Latitude / 360); } }
        public string Prefab { get; set; }
        public int FlagIndex { get; set; }
        public int DemandQuest { get; set; }
        public IList<string> PartsId { get; set; }
        public int Region { get; set; }
        public IList<int> POPlvl { get; set; }
        public IList<int> COSTlvl { get; set; }
        public IList<int> TIMElvl { get; set; }
        public IList<int> TERMlvl { get; set; }
        public int UnlockAfterLevel { get; set; }
    }
}
