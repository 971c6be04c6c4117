/*
 * A cabin service plus the player's bonus; TotalQuality adds the two, e.g. base 3 plus bonus 2
 * gives 5.
 */
namespace Zenrorel.AirlineTycoon.VO {
	public class PlayerServicesVO {

		public PlayerServicesVO(ServiceVO service, int qualityBonus) {
			Service = service;
			QualityBonus = qualityBonus;
		}

		public ServiceVO Service { get; private set; }

		public int QualityBonus { get; set; }

		public int TotalQuality { get { return Service.BaseQuality + QualityBonus; } }
	}
}
