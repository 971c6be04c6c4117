using UnityEngine;

namespace Zenrorel.AirlineTycoon.Views.Components
{
	/// <summary>
	/// The shade behind the panel box or the popup box.
	/// </summary>
	public interface IBackgroundOverlay
	{
		GameObject gameObject { get; }

		void Init();
		void Show();
		void Hide();
	}
}
