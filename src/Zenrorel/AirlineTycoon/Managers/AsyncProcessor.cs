using UnityEngine;

namespace Zenrorel.AirlineTycoon.Managers {
	/// <summary>
	/// An object of the scene for classes that are no MonoBehaviour to run their coroutines on.
	/// </summary>
	public class AsyncProcessor : MonoBehaviour {
	}
}
