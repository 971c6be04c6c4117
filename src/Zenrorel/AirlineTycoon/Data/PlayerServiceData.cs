/*
 * Records one service and the quality bonus it gives, saved under "ServiceId" and "QualityBonus".
 * PlayerAirplaneData holds a list of these and saves each through ToData. LoadData changes only
 * fields whose keys are present.
 */
using Zendenor;

namespace Zenrorel.AirlineTycoon.Data
{
    public class PlayerServiceData : ISaveGame
    {
        public PlayerServiceData()
        {
            ServiceId = string.Empty;
            QualityBonus = 0;
        }

        public PlayerServiceData(string serviceId, int qualityBonus)
        {
            ServiceId = serviceId;
            QualityBonus = qualityBonus;
        }

        /// <summary>
        /// ServiceId is set only by a constructor or LoadData, while QualityBonus stays writable.
        /// </summary>
        public string ServiceId { get; private set; }
        public int QualityBonus { get; set; }

        public void LoadData(IDataObject data)
        {
            if (data.ContainsKey("ServiceId"))
            {
                ServiceId = data.GetString("ServiceId");
            }

            if (data.ContainsKey("QualityBonus"))
            {
                QualityBonus = data.GetInt("QualityBonus").Value;
            }
        }

        public IDataObject ToData()
        {
            IDataObject data = new DataObject();

            data.AddString("ServiceId", ServiceId);
            data.AddInt("QualityBonus", QualityBonus);

            return data;
        }
    }
}
