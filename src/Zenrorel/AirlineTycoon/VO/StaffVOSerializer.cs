/*
 * Converts a staff definition between IDataObject and StaffVO. Serialize reads twelve keys and
 * Deserialize writes the same twelve, so both sides must change together.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.VO
{
   public class StaffVOSerializer : IDataSerializer<StaffVO>
   {
      public StaffVOSerializer(){}
        
      public StaffVO Serialize( IDataObject data )
      {
         StaffVO tmpVO = new StaffVO();
    
         tmpVO.Id = data.GetString("Id");
         tmpVO.Name = data.GetString("Name");
         tmpVO.Type = !data.GetInt("Type").HasValue ? 0 : data.GetInt("Type").Value;
         tmpVO.Cost = data.GetIntList("Cost");
         tmpVO.UnlockAfterLevel = !data.GetInt("UnlockAfterLevel").HasValue ? 0 : data.GetInt("UnlockAfterLevel").Value;
         tmpVO.Prefab = data.GetString("Prefab");
         // XPlvl, QLTYlvl, COSTlvl and ENERGYlvl are four separate int lists, assigned as returned
         // with no check that their lengths agree.
         tmpVO.XPlvl = data.GetIntList("XPlvl");
         tmpVO.QLTYlvl = data.GetIntList("QLTYlvl");
         tmpVO.COSTlvl = data.GetIntList("COSTlvl");
         tmpVO.ENERGYlvl = data.GetIntList("ENERGYlvl");
         // Available reads as false when the boolean is absent, so a staff record without the key
         // is not marked available.
         tmpVO.Available = data.GetBoolean("Available").HasValue ? data.GetBoolean("Available").Value : false;
         // XPBase is a single int that falls back to 0, separate from the XPlvl list.
         tmpVO.XPBase = !data.GetInt("XPBase").HasValue ? 0 : data.GetInt("XPBase").Value;

         return tmpVO;
      }
        
      public IDataObject Deserialize( StaffVO data )
      {
         IDataObject tmpDataObject = new DataObject();

         tmpDataObject.AddString("Id", data.Id);
         tmpDataObject.AddString("Name", data.Name);
         tmpDataObject.AddInt("Type", data.Type);
         tmpDataObject.AddIntList("Cost", data.Cost);
         tmpDataObject.AddInt("UnlockAfterLevel", data.UnlockAfterLevel);
         tmpDataObject.AddString("Prefab", data.Prefab);
         tmpDataObject.AddIntList("XPlvl", data.XPlvl);
         tmpDataObject.AddIntList("QLTYlvl", data.QLTYlvl);
         tmpDataObject.AddIntList("COSTlvl", data.COSTlvl);
         tmpDataObject.AddIntList("ENERGYlvl", data.ENERGYlvl);
         // Available is always written, so a missing key on input becomes an explicit false on
         // output.
         tmpDataObject.AddBoolean("Available", data.Available);
         tmpDataObject.AddInt("XPBase", data.XPBase);

         return tmpDataObject;
      }
   }
}
