/*
 * Stores airplane services by DataModel's rules and adds a lookup of them by service type.
 */
using System.Collections.Generic;
using Zenrorel.AirlineTycoon.VO;
using Zenrorel.AirlineTycoon.Configs;

namespace Zenrorel.AirlineTycoon.Models
{
    public class ServiceModel : DataModel<ServiceVO>
    {
        public ServiceModel() : base()
        {
        }

        /// <summary>
        /// Scans every stored service and compares its int Type with the enum's number; for
        /// example, Food matches Type 2. No match returns an empty list, never null.
        /// </summary>
        public IList<ServiceVO> GetByType(AirplaneServiceType type)
        {
            IList<ServiceVO> services = new List<ServiceVO>();
            foreach (KeyValuePair<string, ServiceVO> item in valueObjects)
            {
                if (item.Value.Type == (int)type)
                {
                    services.Add(item.Value);
                }
            }
            return services;
        }
    }
}
