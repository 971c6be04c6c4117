// Replaces the Zenject library (Zenject.CompositionRoot): the scene's root; runs the installers, injects the scene, drives IInitializable/ITickable/IFixedTickable.
using System.Collections.Generic;
using UnityEngine;

namespace Zenject
{
	public class CompositionRoot : MonoBehaviour
	{
		// Awake runs inside AddComponent, before a caller can set this: when it holds no installer, the
		// MonoInstallers on this GameObject are used.
		public MonoInstaller[] Installers;

		private List<ITickable> tickables;
		private List<IFixedTickable> fixedTickables;

		private void Awake()
		{
			DiContainer container = new DiContainer();
			if (Installers == null || Installers.Length == 0 || Installers[0] == null)
				Installers = GetComponents<MonoInstaller>();
			foreach (MonoInstaller installer in Installers)
			{
				installer.Container = container;
				installer.InstallBindings();
			}
			// The scene's objects, leaving out this object's tree (the installers' config and the prefabs it holds).
			foreach (MonoBehaviour component in FindObjectsOfType<MonoBehaviour>())
			{
				if (component.transform.root != transform.root)
					container.Inject(component, new List<object>());
			}
			List<IInitializable> initializables = (List<IInitializable>)container.ResolveAll(typeof(IInitializable), GetType());
			tickables = (List<ITickable>)container.ResolveAll(typeof(ITickable), GetType());
			fixedTickables = (List<IFixedTickable>)container.ResolveAll(typeof(IFixedTickable), GetType());
			foreach (IInitializable initializable in initializables)
				initializable.Initialize();
		}

		private void Update()
		{
			foreach (ITickable tickable in tickables)
				tickable.Tick();
		}

		private void FixedUpdate()
		{
			foreach (IFixedTickable tickable in fixedTickables)
				tickable.FixedTick();
		}
	}
}
