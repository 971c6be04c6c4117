// Replaces the Zenject library (Zenject.PostInjectAttribute): marks a method called once the object's members are injected.
using System;

namespace Zenject
{
	public class PostInjectAttribute : Attribute
	{
	}
}
