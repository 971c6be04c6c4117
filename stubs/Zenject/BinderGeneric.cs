// Replaces the Zenject library (Zenject.BinderGeneric<TContract>): the old To... binding calls of Bind<TContract>().
using UnityEngine;

namespace Zenject
{
	public class BinderGeneric<TContract>
	{
		private readonly DiContainer container;
		private readonly string identifier;

		internal BinderGeneric(DiContainer container, string identifier)
		{
			this.container = container;
			this.identifier = identifier;
		}

		public BindingConditionSetter ToSingle()
		{
			return ToSingle<TContract>();
		}

		// One instance per concrete type, shared by every contract bound to it.
		public BindingConditionSetter ToSingle<TConcrete>() where TConcrete : TContract
		{
			return container.AddBinding(typeof(TContract), identifier, () => container.Single(typeof(TConcrete)));
		}

		public BindingConditionSetter ToInstance<TConcrete>(TConcrete instance) where TConcrete : TContract
		{
			return container.AddBinding(typeof(TContract), identifier, () => instance);
		}

		public BindingConditionSetter ToSinglePrefab(GameObject prefab)
		{
			return ToSinglePrefab<TContract>(prefab);
		}

		// The prefab is cloned once and the clone's components injected; the contract is its TConcrete component.
		public BindingConditionSetter ToSinglePrefab<TConcrete>(GameObject prefab) where TConcrete : TContract
		{
			return container.AddBinding(typeof(TContract), identifier, () => container.SinglePrefab(prefab, typeof(TConcrete)));
		}

		public BindingConditionSetter ToSingleGameObject()
		{
			return container.AddBinding(typeof(TContract), identifier, () => container.SingleGameObject(typeof(TContract)));
		}
	}
}
