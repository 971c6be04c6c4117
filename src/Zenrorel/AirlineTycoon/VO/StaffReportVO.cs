/*
 * A staff member's new energy, XP fraction and levels gained, all read-only once constructed.
 */
namespace Zenrorel.AirlineTycoon.VO {
	public class StaffReportVO {

		public StaffReportVO(float newEnergy, float newXpPercent, int levelGain) {
			NewEnergy = newEnergy;
			NewXpPercent = newXpPercent;
			LevelGain = levelGain;
		}

		public float NewEnergy { get; private set; }

		public float NewXpPercent { get; private set; }

		public int LevelGain { get; private set; }
	}
}
