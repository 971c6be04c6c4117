/*
 * Empty marker interface shared by LoadFriendsRequestVO and SetUserNameRequestVO.
 */
namespace Zenrorel.AirlineTycoon.VO {
	public interface IServiceRequestVO {
	}
}
