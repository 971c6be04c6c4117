using System.Collections.Generic;
using UnityEngine;

namespace Zendenor.Pooling
{
	/// <summary>
	/// Makes initialSize objects up front, inactive, and hands them out on Spawn; once they are gone,
	/// Spawn makes new ones when the pool may grow, else it gives null.
	/// </summary>
	public class PrefabsPool<T> where T : Component
	{
		private IGameObjectInstancier<T> instancier;
		private Stack<T> pool = new Stack<T>();
		private bool canGrow;

		public PrefabsPool(IGameObjectInstancier<T> instancier, int initialSize, bool canGrow)
		{
			this.instancier = instancier;
			this.canGrow = canGrow;
			for (int i = 0; i < initialSize; i++)
			{
				T item = instancier.Create();
				item.gameObject.SetActive(false);
				pool.Push(item);
			}
		}

		public T Spawn()
		{
			if (pool.Count == 0)
			{
				return canGrow ? instancier.Create() : null;
			}
			T item = pool.Pop();
			item.gameObject.SetActive(true);
			return item;
		}
	}
}
