using Zendenor.Core;

namespace Zenrorel.AirlineTycoon.Views.HUD
{
	/// <summary>
	/// Marks a tutorial step that is reported to analytics under EventName.
	/// </summary>
	public class FTUELogEvent : ZendenorBaseMonoBehaviour
	{
		public string EventName;
	}
}
