/*
 * Carries no data; only its type tells this response apart.
 */
namespace Zenrorel.AirlineTycoon.VO {
	public class SetUserNameResponseVO: IServiceResponseVO {
	}
}
