/*
 * Maps the global game tuning record between the backend IDataObject and GameConfigVO. Serialize
 * reads each setting under a key equal to its property name, and Deserialize writes the same keys
 * in the same order. Adding a setting therefore means adding one Get line and one Add line with
 * matching key and type. Scalar ints and floats fall back to 0 when absent, while strings and
 * lists are assigned as the data object returns them.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
   public class GameConfigVOSerializer : IDataSerializer<GameConfigVO>
   {
      public GameConfigVOSerializer(){}
        
      public GameConfigVO Serialize( IDataObject data )
      {
         GameConfigVO tmpVO = new GameConfigVO();
    
         // Each scalar calls its getter twice, once for HasValue and once for Value, and the same
         // pattern repeats for every int and float below.
         tmpVO.ConversionRate = !data.GetInt("ConversionRate").HasValue ? 0 : data.GetInt("ConversionRate").Value;
         tmpVO.FlightXPGain = !data.GetInt("FlightXPGain").HasValue ? 0 : data.GetInt("FlightXPGain").Value;
         // FlightEnergyLoss is read with GetFloat, unlike RushEnergyLoss which is read with
         // GetInt. The Add call in Deserialize must keep the same numeric type for each key.
         tmpVO.FlightEnergyLoss = !data.GetFloat("FlightEnergyLoss").HasValue ? 0 : data.GetFloat("FlightEnergyLoss").Value;
         tmpVO.FTUEMinRemainingTime = !data.GetInt("FTUEMinRemainingTime").HasValue ? 0 : data.GetInt("FTUEMinRemainingTime").Value;
         // RevenueLVL arrives as a list of ints, and no length or ordering is checked here.
         tmpVO.RevenueLVL = data.GetIntList("RevenueLVL");
         tmpVO.TimeAlter = !data.GetFloat("TimeAlter").HasValue ? 0 : data.GetFloat("TimeAlter").Value;
         tmpVO.HappinessAlter = !data.GetFloat("HappinessAlter").HasValue ? 0 : data.GetFloat("HappinessAlter").Value;
         tmpVO.RushSuccessQlty = !data.GetInt("RushSuccessQlty").HasValue ? 0 : data.GetInt("RushSuccessQlty").Value;
         tmpVO.RushFailQlty = !data.GetInt("RushFailQlty").HasValue ? 0 : data.GetInt("RushFailQlty").Value;
         // QuestDiscard, like the other ints, cannot tell an absent key from an explicit 0 once it
         // has been read.
         tmpVO.QuestDiscard = !data.GetInt("QuestDiscard").HasValue ? 0 : data.GetInt("QuestDiscard").Value;
         tmpVO.EnergyReturnRate = !data.GetInt("EnergyReturnRate").HasValue ? 0 : data.GetInt("EnergyReturnRate").Value;
         tmpVO.ServiceCostAlter = !data.GetFloat("ServiceCostAlter").HasValue ? 0 : data.GetFloat("ServiceCostAlter").Value;
         tmpVO.RushEnergyLoss = !data.GetInt("RushEnergyLoss").HasValue ? 0 : data.GetInt("RushEnergyLoss").Value;
         tmpVO.VideoSCChance = !data.GetInt("VideoSCChance").HasValue ? 0 : data.GetInt("VideoSCChance").Value;
         // VideoSCReward, VideoHCReward, GachaSCPrice and GachaHCPrice are four independent int
         // lists, and nothing here relates their lengths.
         tmpVO.VideoSCReward = data.GetIntList("VideoSCReward");
         tmpVO.VideoHCReward = data.GetIntList("VideoHCReward");
         tmpVO.GachaSCPrice = data.GetIntList("GachaSCPrice");
         tmpVO.GachaHCPrice = data.GetIntList("GachaHCPrice");
         // AirplaneNameMaxLength reads as 0 when missing. The value is only copied here and is not
         // applied to any name.
         tmpVO.AirplaneNameMaxLength = !data.GetInt("AirplaneNameMaxLength").HasValue ? 0 : data.GetInt("AirplaneNameMaxLength").Value;
         tmpVO.RateUsPopupDelay = !data.GetInt("RateUsPopupDelay").HasValue ? 0 : data.GetInt("RateUsPopupDelay").Value;
         tmpVO.SocialAirplanePercent = !data.GetInt("SocialAirplanePercent").HasValue ? 0 : data.GetInt("SocialAirplanePercent").Value;
         tmpVO.PartChance = data.GetIntList("PartChance");
         // FTUEPartId is a string and is read without a fallback, unlike the surrounding numeric
         // fields.
         tmpVO.FTUEPartId = data.GetString("FTUEPartId");
         tmpVO.HappinessDecreaseRate = !data.GetFloat("HappinessDecreaseRate").HasValue ? 0 : data.GetFloat("HappinessDecreaseRate").Value;
         tmpVO.VideoRate = data.GetIntList("VideoRate");
         tmpVO.PopReturnPoints = !data.GetInt("PopReturnPoints").HasValue ? 0 : data.GetInt("PopReturnPoints").Value;
         tmpVO.PopReturnRate = !data.GetInt("PopReturnRate").HasValue ? 0 : data.GetInt("PopReturnRate").Value;
         tmpVO.PopularityAlter = !data.GetInt("PopularityAlter").HasValue ? 0 : data.GetInt("PopularityAlter").Value;
         tmpVO.QLTYStarsMax = !data.GetInt("QLTYStarsMax").HasValue ? 0 : data.GetInt("QLTYStarsMax").Value;
         // StarAlter is the only float list and uses GetFloatList here and AddFloatList in
         // Deserialize. Switching it to an int list on one side only would break the round trip.
         tmpVO.StarAlter = data.GetFloatList("StarAlter");
         tmpVO.LevelUpReward = data.GetIntList("LevelUpReward");
         tmpVO.WelcomeScreenAdTimer = !data.GetInt("WelcomeScreenAdTimer").HasValue ? 0 : data.GetInt("WelcomeScreenAdTimer").Value;
         // CityClosureTimeMin and CityClosureTimeMax are read independently. Nothing here enforces
         // that Min does not exceed Max, and a missing key makes either one 0.
         tmpVO.CityClosureTimeMin = !data.GetInt("CityClosureTimeMin").HasValue ? 0 : data.GetInt("CityClosureTimeMin").Value;
         tmpVO.CityClosureTimeMax = !data.GetInt("CityClosureTimeMax").HasValue ? 0 : data.GetInt("CityClosureTimeMax").Value;
         // NbOfClosuresByNbOfCities is carried as a list of strings, not ints, and is passed
         // through without parsing.
         tmpVO.NbOfClosuresByNbOfCities = data.GetStringList("NbOfClosuresByNbOfCities");
         tmpVO.QuestsToGenerate = !data.GetInt("QuestsToGenerate").HasValue ? 0 : data.GetInt("QuestsToGenerate").Value;

         return tmpVO;
      }
        
      public IDataObject Deserialize( GameConfigVO data )
      {
         IDataObject tmpDataObject = new DataObject();

         // The keys and types below mirror Serialize one for one. If a key is written here under
         // one spelling and read there under another, the value comes back as 0, or as whatever
         // the getter returns for an absent list.
         tmpDataObject.AddInt("ConversionRate", data.ConversionRate);
         tmpDataObject.AddInt("FlightXPGain", data.FlightXPGain);
         tmpDataObject.AddFloat("FlightEnergyLoss", data.FlightEnergyLoss);
         tmpDataObject.AddInt("FTUEMinRemainingTime", data.FTUEMinRemainingTime);
         tmpDataObject.AddIntList("RevenueLVL", data.RevenueLVL);
         tmpDataObject.AddFloat("TimeAlter", data.TimeAlter);
         tmpDataObject.AddFloat("HappinessAlter", data.HappinessAlter);
         tmpDataObject.AddInt("RushSuccessQlty", data.RushSuccessQlty);
         tmpDataObject.AddInt("RushFailQlty", data.RushFailQlty);
         tmpDataObject.AddInt("QuestDiscard", data.QuestDiscard);
         tmpDataObject.AddInt("EnergyReturnRate", data.EnergyReturnRate);
         tmpDataObject.AddFloat("ServiceCostAlter", data.ServiceCostAlter);
         tmpDataObject.AddInt("RushEnergyLoss", data.RushEnergyLoss);
         tmpDataObject.AddInt("VideoSCChance", data.VideoSCChance);
         tmpDataObject.AddIntList("VideoSCReward", data.VideoSCReward);
         tmpDataObject.AddIntList("VideoHCReward", data.VideoHCReward);
         tmpDataObject.AddIntList("GachaSCPrice", data.GachaSCPrice);
         tmpDataObject.AddIntList("GachaHCPrice", data.GachaHCPrice);
         tmpDataObject.AddInt("AirplaneNameMaxLength", data.AirplaneNameMaxLength);
         tmpDataObject.AddInt("RateUsPopupDelay", data.RateUsPopupDelay);
         tmpDataObject.AddInt("SocialAirplanePercent", data.SocialAirplanePercent);
         tmpDataObject.AddIntList("PartChance", data.PartChance);
         tmpDataObject.AddString("FTUEPartId", data.FTUEPartId);
         tmpDataObject.AddFloat("HappinessDecreaseRate", data.HappinessDecreaseRate);
         tmpDataObject.AddIntList("VideoRate", data.VideoRate);
         tmpDataObject.AddInt("PopReturnPoints", data.PopReturnPoints);
         tmpDataObject.AddInt("PopReturnRate", data.PopReturnRate);
         tmpDataObject.AddInt("PopularityAlter", data.PopularityAlter);
         tmpDataObject.AddInt("QLTYStarsMax", data.QLTYStarsMax);
         tmpDataObject.AddFloatList("StarAlter", data.StarAlter);
         tmpDataObject.AddIntList("LevelUpReward", data.LevelUpReward);
         tmpDataObject.AddInt("WelcomeScreenAdTimer", data.WelcomeScreenAdTimer);
         tmpDataObject.AddInt("CityClosureTimeMin", data.CityClosureTimeMin);
         tmpDataObject.AddInt("CityClosureTimeMax", data.CityClosureTimeMax);
         tmpDataObject.AddStringList("NbOfClosuresByNbOfCities", data.NbOfClosuresByNbOfCities);
         tmpDataObject.AddInt("QuestsToGenerate", data.QuestsToGenerate);

         return tmpDataObject;
      }
   }
}
