using UnityEngine;

namespace Zenrorel.AirlineTycoon.Views.Popups
{
	/// <summary>
	/// What the popup box shows.
	/// </summary>
	public interface IPopupContent
	{
		GameObject gameObject { get; }

		void Activate();
		void Deactivate();
	}
}
