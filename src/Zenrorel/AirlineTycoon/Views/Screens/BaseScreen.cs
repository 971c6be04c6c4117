using Zendenor.Core;

namespace Zenrorel.AirlineTycoon.Views.Screens
{
	/// <summary>
	/// A full screen of the game.
	/// </summary>
	public class BaseScreen : ZendenorBaseMonoBehaviour
	{
		public virtual void Show()
		{
			gameObject.SetActive(true);
		}
	}
}
