using System.Collections.Generic;

namespace Google2u
{
	public sealed class GameConfig : IGoogle2uDB
	{
		public static GameConfig Instance
		{
			get { return NestedGameConfig.instance; }
		}

		public List<GameConfigRow> Rows = new List<GameConfigRow>();

		private class NestedGameConfig
		{
			internal static readonly GameConfig instance = new GameConfig();
		}

		private GameConfig()
		{
			// RevenueLVL has the ten player levels (the panels gate jobs up to level 10), AdRewardList a row for each; StarAlter has QLTYStarsMax + 1 entries.
			// ID, ConversionRate, GachaSCPrice, GachaHCPrice, VideoSCChance, VideoRate, VideoSCReward, VideoHCReward, QuestDiscard, PartChance, EnergyReturnRate, PopReturnPoints, PopReturnRate, ServiceCostAlter, PopularityAlter, TimeAlter, StarAlter, HappinessAlter, RushEnergyLoss, RushSuccessQlty, RushFailQlty, FlightXPGain, FlightEnergyLoss, FTUEMinRemainingTime, LevelUpReward, RevenueLVL, SocialAirplanePercent, AirplaneNameMaxLength, RateUsPopupDelay, FTUEPartId, HappinessDecreaseRate, QLTYStarsMax, WelcomeScreenAdTimer, QuestsToGenerate, NbOfClosuresByNbOfCities, CityClosureTimeMin, CityClosureTimeMax
			Rows.Add(new GameConfigRow("S1", "100", "0,300", "5", "70", "30,60", "50,100", "1,2", "300", "30,15,5", "30", "10", "30", "0.1", "2", "0.1", "0.5,0.8,1,1.25", "1", "1", "10", "5", "20", "1", "5", "2,5", "0,150,400,800,1500,2500,4000,6000,8500,12000", "30", "16", "600", "1", "0", "3", "120", "3", "1,2,0|3,4,1|5,6,2", "120", "300"));
		}
	}
}
