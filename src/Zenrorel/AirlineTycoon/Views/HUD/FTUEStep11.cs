using Zendenor.Core;

namespace Zenrorel.AirlineTycoon.Views.HUD
{
	/// <summary>
	/// Marks the tutorial step that moves on by itself after a short wait.
	/// </summary>
	public class FTUEStep11 : ZendenorBaseMonoBehaviour
	{
	}
}
