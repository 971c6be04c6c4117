// Stand-in for the Unity engine (UnityEngine.SerializeField): marks a private field that the editor wires
// (the placeholder filling treats it as serialized).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
