using Zendenor.Core;

namespace Zenrorel.AirlineTycoon.Views.HUD
{
	/// <summary>
	/// Marks a tutorial step where the guide speaks: the dialog key, the face and whether she is animated.
	/// </summary>
	public class FTUECharacterStep : ZendenorBaseMonoBehaviour
	{
		public string Message;
		public int FaceId;
		public bool DoAnim;
	}
}
