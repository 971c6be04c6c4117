/*
 * A crew member with an id, name and type; the constructor starts id and name as empty strings
 * rather than null.
 */
namespace Zenrorel.AirlineTycoon.VO {
    public class CrewVO : IIdentifiableItemVO {
        public enum CrewType {
            Pilot,
            Stewardess,
        }
        public string Id { get; set; }
        public CrewType Type { get; set; }
        public string Name { get; set; }

        public CrewVO() {
            Id = string.Empty;
            Name = string.Empty;
        }
    }
}
