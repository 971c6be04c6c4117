/*
 * Service response carrying a single settable string, UniqId, and nothing else.
 */
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using UnityEngine;

namespace Zenrorel.AirlineTycoon.VO {
    public class AuthenticaticationResponseVO : IServiceResponseVO {
        public string UniqId { get; set; }
    }
}
