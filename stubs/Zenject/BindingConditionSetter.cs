// Replaces the Zenject library (Zenject.BindingConditionSetter): one binding of the container (contract, id, provider) and its condition.
using System;

namespace Zenject
{
	public class BindingConditionSetter
	{
		internal Type Contract;
		internal string Identifier;
		internal Func<object> Provider;
		internal Type InjectedInto;

		// The binding serves only the members and constructor parameters of T.
		public void WhenInjectedInto<T>()
		{
			InjectedInto = typeof(T);
		}
	}
}
