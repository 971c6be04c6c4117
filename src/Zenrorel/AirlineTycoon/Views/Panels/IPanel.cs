using UnityEngine;

namespace Zenrorel.AirlineTycoon.Views.Panels
{
	/// <summary>
	/// A panel that the panel box places, shows and hides.
	/// </summary>
	public interface IPanel
	{
		GameObject gameObject { get; }

		void Show();
		void Hide();
		void Activate();
		void Deactivate();
	}
}
