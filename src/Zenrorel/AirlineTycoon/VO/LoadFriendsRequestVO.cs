/*
 * Carries no data; only its type tells this request apart.
 */
namespace Zenrorel.AirlineTycoon.VO {
	public class LoadFriendsRequestVO: IServiceRequestVO {
	}
}
