/*
 * Empty marker interface shared by LoadFriendsResponseVO and SetUserNameResponseVO.
 */
namespace Zenrorel.AirlineTycoon.VO {
	public interface IServiceResponseVO {
	}
}
