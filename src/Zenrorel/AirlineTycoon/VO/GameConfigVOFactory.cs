/*
 * Converts a GameConfigRow of tuning values into a GameConfigVO. Create allocates a new VO and
 * Load writes onto one supplied by the caller; each copies the same thirty-six settings, name for
 * name with the leading underscore dropped, in the same order. No value is checked, clamped or
 * defaulted here, so a blank or out-of-range cell in the sheet reaches game code unchanged.
 */
using Google2u;

	namespace Zenrorel.AirlineTycoon.VO {
	public class GameConfigVOFactory {	
		
		// contructor

		public GameConfigVOFactory () {}
		
		// methods

		public static GameConfigVO Create (GameConfigRow g2URow) {
			// A fresh object is made per call, so code holding an earlier GameConfigVO keeps the
			// old values; use Load to update that object instead.
			GameConfigVO gameConfigVO = new GameConfigVO();
			// Fields are assigned in the row's column order; the order has no effect on the
			// result, since no assignment reads another.
			gameConfigVO.ConversionRate =  g2URow._ConversionRate;
			gameConfigVO.FlightXPGain =  g2URow._FlightXPGain;
			gameConfigVO.FlightEnergyLoss =  g2URow._FlightEnergyLoss;
			gameConfigVO.FTUEMinRemainingTime =  g2URow._FTUEMinRemainingTime;
			gameConfigVO.RevenueLVL =  g2URow._RevenueLVL;
			gameConfigVO.TimeAlter =  g2URow._TimeAlter;
			gameConfigVO.HappinessAlter =  g2URow._HappinessAlter;
			gameConfigVO.RushSuccessQlty =  g2URow._RushSuccessQlty;
			gameConfigVO.RushFailQlty =  g2URow._RushFailQlty;
			gameConfigVO.QuestDiscard =  g2URow._QuestDiscard;
			gameConfigVO.EnergyReturnRate =  g2URow._EnergyReturnRate;
			gameConfigVO.ServiceCostAlter =  g2URow._ServiceCostAlter;
			gameConfigVO.RushEnergyLoss =  g2URow._RushEnergyLoss;
			gameConfigVO.VideoSCChance =  g2URow._VideoSCChance;
			gameConfigVO.VideoSCReward =  g2URow._VideoSCReward;
			gameConfigVO.VideoHCReward =  g2URow._VideoHCReward;
			gameConfigVO.GachaSCPrice =  g2URow._GachaSCPrice;
			gameConfigVO.GachaHCPrice =  g2URow._GachaHCPrice;
			gameConfigVO.AirplaneNameMaxLength =  g2URow._AirplaneNameMaxLength;
			gameConfigVO.RateUsPopupDelay =  g2URow._RateUsPopupDelay;
			gameConfigVO.SocialAirplanePercent =  g2URow._SocialAirplanePercent;
			gameConfigVO.PartChance =  g2URow._PartChance;
			gameConfigVO.FTUEPartId =  g2URow._FTUEPartId;
			gameConfigVO.HappinessDecreaseRate =  g2URow._HappinessDecreaseRate;
			gameConfigVO.VideoRate =  g2URow._VideoRate;
			gameConfigVO.PopReturnPoints =  g2URow._PopReturnPoints;
			gameConfigVO.PopReturnRate =  g2URow._PopReturnRate;
			gameConfigVO.PopularityAlter =  g2URow._PopularityAlter;
			gameConfigVO.QLTYStarsMax =  g2URow._QLTYStarsMax;
			gameConfigVO.StarAlter =  g2URow._StarAlter;
			gameConfigVO.LevelUpReward =  g2URow._LevelUpReward;
			gameConfigVO.WelcomeScreenAdTimer =  g2URow._WelcomeScreenAdTimer;
			gameConfigVO.CityClosureTimeMin =  g2URow._CityClosureTimeMin;
			// Minimum and maximum closure times are copied independently; nothing here ensures
			// that the minimum does not exceed the maximum.
			gameConfigVO.CityClosureTimeMax =  g2URow._CityClosureTimeMax;
			gameConfigVO.NbOfClosuresByNbOfCities =  g2URow._NbOfClosuresByNbOfCities;
			gameConfigVO.QuestsToGenerate =  g2URow._QuestsToGenerate;
			return gameConfigVO;
		}	
	
		/// <summary>
		/// Mirrors Create field by field; when a column is added to the row, add it here too or
		/// Load will leave that property at its previous value.
		/// </summary>
		public static void Load(GameConfigVO vo, GameConfigRow g2URow) {
			// If the row is null, this first read throws before vo is changed.
			vo.ConversionRate =  g2URow._ConversionRate;
			vo.FlightXPGain =  g2URow._FlightXPGain;
			vo.FlightEnergyLoss =  g2URow._FlightEnergyLoss;
			vo.FTUEMinRemainingTime =  g2URow._FTUEMinRemainingTime;
			vo.RevenueLVL =  g2URow._RevenueLVL;
			vo.TimeAlter =  g2URow._TimeAlter;
			vo.HappinessAlter =  g2URow._HappinessAlter;
			vo.RushSuccessQlty =  g2URow._RushSuccessQlty;
			vo.RushFailQlty =  g2URow._RushFailQlty;
			vo.QuestDiscard =  g2URow._QuestDiscard;
			vo.EnergyReturnRate =  g2URow._EnergyReturnRate;
			vo.ServiceCostAlter =  g2URow._ServiceCostAlter;
			vo.RushEnergyLoss =  g2URow._RushEnergyLoss;
			vo.VideoSCChance =  g2URow._VideoSCChance;
			vo.VideoSCReward =  g2URow._VideoSCReward;
			vo.VideoHCReward =  g2URow._VideoHCReward;
			vo.GachaSCPrice =  g2URow._GachaSCPrice;
			vo.GachaHCPrice =  g2URow._GachaHCPrice;
			vo.AirplaneNameMaxLength =  g2URow._AirplaneNameMaxLength;
			vo.RateUsPopupDelay =  g2URow._RateUsPopupDelay;
			vo.SocialAirplanePercent =  g2URow._SocialAirplanePercent;
			vo.PartChance =  g2URow._PartChance;
			vo.FTUEPartId =  g2URow._FTUEPartId;
			vo.HappinessDecreaseRate =  g2URow._HappinessDecreaseRate;
			vo.VideoRate =  g2URow._VideoRate;
			vo.PopReturnPoints =  g2URow._PopReturnPoints;
			vo.PopReturnRate =  g2URow._PopReturnRate;
			vo.PopularityAlter =  g2URow._PopularityAlter;
			vo.QLTYStarsMax =  g2URow._QLTYStarsMax;
			vo.StarAlter =  g2URow._StarAlter;
			vo.LevelUpReward =  g2URow._LevelUpReward;
			vo.WelcomeScreenAdTimer =  g2URow._WelcomeScreenAdTimer;
			// As in Create, CityClosureTimeMin and CityClosureTimeMax arrive unchecked against
			// each other.
			vo.CityClosureTimeMin =  g2URow._CityClosureTimeMin;
			vo.CityClosureTimeMax =  g2URow._CityClosureTimeMax;
			vo.NbOfClosuresByNbOfCities =  g2URow._NbOfClosuresByNbOfCities;
			vo.QuestsToGenerate =  g2URow._QuestsToGenerate;
		}


	}
}
