/*
 * Maps airplane definitions between a data object and an AirplaneVO. Serialize reads each field by
 * key, and Deserialize writes the same keys back. Strings and lists are passed through as
 * returned.
 */
using Zendenor;
using GameSparks.Core;

namespace Zenrorel.AirlineTycoon.VO
{
    public class AirplaneVOSerializer : IDataSerializer<AirplaneVO>
    {
        public AirplaneVO Serialize(IDataObject data)
        {
            AirplaneVO vo = new AirplaneVO();
            vo.Id = data.GetString("Id");
            vo.Name = data.GetString("Name");
            vo.Cost = data.GetIntList("Cost");
            // A missing number or flag gets a default: 0f for Range, 0 for the int fields and
            // false for Purchasable. For example, data without "Capacity" gives Capacity 0.
            vo.Range = data.GetFloat("Range") == null ? 0f : data.GetFloat("Range").Value;
            vo.UnlockAfterLevel = data.GetInt("UnlockAfterLevel") == null ? 0 : data.GetInt("UnlockAfterLevel").Value;
            vo.Prefab = data.GetString("Prefab");
            vo.OrbitalTime = data.GetInt("OrbitalTime") == null ? 0 : data.GetInt("OrbitalTime").Value;
            vo.RequiredParts = data.GetStringList("RequiredParts");
            vo.Capacity = data.GetInt("Capacity") == null ? 0 : data.GetInt("Capacity").Value;
            vo.SalvagedParts = data.GetStringList("SalvagedParts");
            vo.CRAFTTIMElvl = data.GetIntList("CRAFTTIMElvl");
            vo.Purchasable = data.GetBoolean("Purchasable") == null ? false : data.GetBoolean("Purchasable").Value;

            return vo;
        }

        public IDataObject Deserialize(AirplaneVO data)
        {
            IDataObject obj = new DataObject();
            obj.AddString("Id", data.Id);
            obj.AddString("Name", data.Name);
            obj.AddIntList("Cost", data.Cost);
            obj.AddFloat("Range", data.Range);
            obj.AddInt("UnlockAfterLevel", data.UnlockAfterLevel);
            obj.AddString("Prefab", data.Prefab);
            obj.AddInt("OrbitalTime", data.OrbitalTime);
            obj.AddStringList("RequiredParts", data.RequiredParts);
            obj.AddInt("Capacity", data.Capacity);
            obj.AddStringList("SalvagedParts", data.SalvagedParts);
            obj.AddIntList("CRAFTTIMElvl", data.CRAFTTIMElvl);
            obj.AddBoolean("Purchasable", data.Purchasable);

            return obj;
        }
    }
}
