// Replaces the Zenject library (Zenject.GameObjectFactory<TValue>): clones the prefab given to BindGameObjectFactory and injects the clone.
using UnityEngine;

namespace Zenject
{
	public class GameObjectFactory<TValue>
	{
		[Inject]
		protected DiContainer _container;

		[Inject]
		protected GameObject _prefab;

		public virtual TValue Create()
		{
			GameObject clone = Object.Instantiate(_prefab);
			_container.InjectGameObject(clone);
			return (TValue)_container.FindComponent(clone, typeof(TValue));
		}
	}
}
