/*
 * Request and response types for adding a friend: an empty request and a response holding one
 * FriendVO.
 */
using UnityEngine;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

namespace Zenrorel.AirlineTycoon.VO {
    public class AddFriendRequestVO: IServiceRequestVO {
        
    }

    public class AddFriendResponseVO: IServiceResponseVO {
        public FriendVO Friend { get; set; }
    }    
}
