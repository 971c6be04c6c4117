/*
 * Holds the game's tuning values as plain settable properties, with no logic of its own.
 * InitializeGameDataTask has GameConfigVOFactory write them from the first row of the GameConfig
 * table into the injected instance, so every holder of that instance sees the values once the task
 * has run.
 */
using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.VO {
	public class GameConfigVO {

		/// <summary>
		/// Leaves every property at its C# default until the loader sets it: 0 for numbers, and
		/// null for the lists and strings.
		/// </summary>
		public GameConfigVO() {}

		public int ConversionRate { get; set; }

		public int FlightXPGain { get; set; }

		public float FlightEnergyLoss { get; set; }

		public int FTUEMinRemainingTime { get; set; }

		public IList<int> RevenueLVL { get; set; }

		public float TimeAlter { get; set; }

		public float HappinessAlter { get; set; }

		public int RushSuccessQlty { get; set; }

		public int RushFailQlty { get; set; }

		public int QuestDiscard { get; set; }

		public int EnergyReturnRate { get; set; }

		public float ServiceCostAlter { get; set; }

		public int RushEnergyLoss { get; set; }

		public int VideoSCChance { get; set; }

		public IList<int> VideoSCReward { get; set; }

		public IList<int> VideoHCReward { get; set; }

		public IList<int> GachaSCPrice { get; set; }

		public IList<int> GachaHCPrice { get; set; }

		public int AirplaneNameMaxLength { get; set; }

		public int RateUsPopupDelay { get; set; }

		public int SocialAirplanePercent { get; set; }

		public IList<int> PartChance { get; set; }

		public string FTUEPartId { get; set; }

		public float HappinessDecreaseRate { get; set; }

		public IList<int> VideoRate { get; set; }

		public int PopReturnPoints { get; set; }

		public int PopReturnRate { get; set; }

		public int PopularityAlter { get; set; }

		public int QLTYStarsMax { get; set; }

		public IList<float> StarAlter { get; set; }

		public IList<int> LevelUpReward { get; set; }

		public int WelcomeScreenAdTimer { get; set; }

		public int CityClosureTimeMin { get; set; }

		public int CityClosureTimeMax { get; set; }

		/// <summary>
		/// The only list of strings here; the other lists hold ints or, for StarAlter, floats.
		/// </summary>
		public IList<string> NbOfClosuresByNbOfCities { get; set; }

		public int QuestsToGenerate { get; set; }
	}
}
