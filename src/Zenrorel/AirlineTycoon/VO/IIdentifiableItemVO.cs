/*
 * Requires of each implementing type a single read-only string Id.
 */
namespace Zenrorel.AirlineTycoon.VO {
	public interface IIdentifiableItemVO {

		string Id { get; }
	}
}
