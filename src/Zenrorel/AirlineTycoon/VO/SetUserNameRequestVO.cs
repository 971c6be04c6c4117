/*
 * Carries the user name to set, its only field.
 */
namespace Zenrorel.AirlineTycoon.VO {
	public class SetUserNameRequestVO: IServiceRequestVO {

		public string UserName { get; set; }
	}
}
