// Replaces the Zenject library (Zenject.InjectAttribute): marks a field or property for injection, optionally by binding id.
using System;

namespace Zenject
{
	public class InjectAttribute : Attribute
	{
		public InjectAttribute()
		{
		}

		public InjectAttribute(string identifier)
		{
			Identifier = identifier;
		}

		public string Identifier { get; private set; }
	}
}
