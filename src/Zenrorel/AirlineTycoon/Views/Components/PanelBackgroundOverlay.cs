/*
 * Subclasses `BackgroundOverlay` without adding members, so it behaves exactly like its base.
 */
namespace Zenrorel.AirlineTycoon.Views.Components
{
	public class PanelBackgroundOverlay : BackgroundOverlay
	{
	}
}
