// Replaces the Zenject library (Zenject.MonoInstaller): a scene component whose InstallBindings fills the composition root's container.
using UnityEngine;

namespace Zenject
{
	public abstract class MonoInstaller : MonoBehaviour
	{
		public DiContainer Container { get; internal set; }

		public abstract void InstallBindings();
	}
}
