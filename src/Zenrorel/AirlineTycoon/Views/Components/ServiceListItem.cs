using Zendenor.Core;
using Zenject;

namespace Zenrorel.AirlineTycoon.Views.Components
{
	/// <summary>
	/// A row for a cabin service; the installer binds its factory, nothing else uses it.
	/// </summary>
	public class ServiceListItem : ZendenorBaseMonoBehaviour
	{
		public class Factory : GameObjectFactory<ServiceListItem>
		{
		}
	}
}
