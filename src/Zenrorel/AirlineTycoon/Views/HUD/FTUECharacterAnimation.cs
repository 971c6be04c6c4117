using Zendenor.Core;
using UnityEngine.UI;

namespace Zenrorel.AirlineTycoon.Views.HUD
{
	/// <summary>
	/// The tutorial's guide: shows one localized line of dialog.
	/// </summary>
	public class FTUECharacterAnimation : ZendenorBaseMonoBehaviour
	{
		public Text messageLabel;

		public void Show(string message, int faceId, bool doAnim)
		{
			messageLabel.text = message.ToLocalizedString();
		}
	}
}
