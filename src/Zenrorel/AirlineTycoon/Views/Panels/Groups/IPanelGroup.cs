using System.Collections.Generic;

namespace Zenrorel.AirlineTycoon.Views.Panels.Groups
{
	/// <summary>
	/// The panels that the panel box shows together, the first one first.
	/// </summary>
	public interface IPanelGroup
	{
		IList<IPanel> Panels { get; }

		void Activate();
		void Deactivate();
	}
}
