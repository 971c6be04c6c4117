using UnityEngine;
using Zendenor.Pooling;
using Zenject;

namespace Zenrorel.AirlineTycoon.Context
{
	/// <summary>
	/// Makes pooled objects through their Zenject factory, so they are injected.
	/// </summary>
	public class ZenJectGameObjectInstancier<T> : IGameObjectInstancier<T> where T : Component
	{
		private GameObjectFactory<T> factory;

		public ZenJectGameObjectInstancier(GameObjectFactory<T> factory)
		{
			this.factory = factory;
		}

		public T Create()
		{
			return factory.Create();
		}
	}
}
