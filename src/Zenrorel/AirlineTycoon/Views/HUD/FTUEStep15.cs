using Zendenor.Core;

namespace Zenrorel.AirlineTycoon.Views.HUD
{
	/// <summary>
	/// Marks the tutorial step that closes the open panels.
	/// </summary>
	public class FTUEStep15 : ZendenorBaseMonoBehaviour
	{
	}
}
