/*
 * Converts a city record between the backend IDataObject form and CityVO. Serialize builds a fresh
 * VO field by field and Deserialize mirrors it key for key, so each field added to CityVO needs a
 * matching Get line and Add line with the same key string.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
   public class CityVOSerializer : IDataSerializer<CityVO>
   {
      public CityVOSerializer(){}
        
      public CityVO Serialize( IDataObject data )
      {
         CityVO tmpVO = new CityVO();
    
         tmpVO.Id = data.GetString("Id");
         tmpVO.Name = data.GetString("Name");
         // Latitude and Longitude fall back to 0 when absent, so a record missing coordinates
         // reads as 0,0 rather than failing.
         tmpVO.Latitude = !data.GetFloat("Latitude").HasValue ? 0 : data.GetFloat("Latitude").Value;
         tmpVO.Longitude = !data.GetFloat("Longitude").HasValue ? 0 : data.GetFloat("Longitude").Value;
         tmpVO.Prefab = data.GetString("Prefab");
         tmpVO.FlagIndex = !data.GetInt("FlagIndex").HasValue ? 0 : data.GetInt("FlagIndex").Value;
         tmpVO.DemandQuest = !data.GetInt("DemandQuest").HasValue ? 0 : data.GetInt("DemandQuest").Value;
         // Unlike the scalar fields, lists are assigned exactly as GetStringList and GetIntList
         // return them, with no fallback applied here.
         tmpVO.PartsId = data.GetStringList("PartsId");
         tmpVO.Region = !data.GetInt("Region").HasValue ? 0 : data.GetInt("Region").Value;
         // The four lvl lists are copied independently, and nothing here checks that their lengths
         // agree.
         tmpVO.POPlvl = data.GetIntList("POPlvl");
         tmpVO.COSTlvl = data.GetIntList("COSTlvl");
         tmpVO.TIMElvl = data.GetIntList("TIMElvl");
         tmpVO.TERMlvl = data.GetIntList("TERMlvl");
         tmpVO.UnlockAfterLevel = !data.GetInt("UnlockAfterLevel").HasValue ? 0 : data.GetInt("UnlockAfterLevel").Value;

         return tmpVO;
      }
        
      public IDataObject Deserialize( CityVO data )
      {
         IDataObject tmpDataObject = new DataObject();

         tmpDataObject.AddString("Id", data.Id);
         tmpDataObject.AddString("Name", data.Name);
         tmpDataObject.AddFloat("Latitude", data.Latitude);
         tmpDataObject.AddFloat("Longitude", data.Longitude);
         tmpDataObject.AddString("Prefab", data.Prefab);
         tmpDataObject.AddInt("FlagIndex", data.FlagIndex);
         tmpDataObject.AddInt("DemandQuest", data.DemandQuest);
         tmpDataObject.AddStringList("PartsId", data.PartsId);
         tmpDataObject.AddInt("Region", data.Region);
         tmpDataObject.AddIntList("POPlvl", data.POPlvl);
         tmpDataObject.AddIntList("COSTlvl", data.COSTlvl);
         tmpDataObject.AddIntList("TIMElvl", data.TIMElvl);
         tmpDataObject.AddIntList("TERMlvl", data.TERMlvl);
         tmpDataObject.AddInt("UnlockAfterLevel", data.UnlockAfterLevel);

         return tmpDataObject;
      }
   }
}
