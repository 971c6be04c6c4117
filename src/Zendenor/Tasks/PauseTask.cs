using System.Collections;
using UnityEngine;
using Zendenor.Core;

namespace Zendenor.Tasks
{
	/// <summary>
	/// Completes once the given seconds of frame time have passed, counted by a coroutine on a
	/// hidden object of its own that goes away with it.
	/// </summary>
	public class PauseTask : SimpleTask
	{
		private float seconds;

		public PauseTask(float seconds)
		{
			this.seconds = seconds;
		}

		public override void Run()
		{
			GameObject runner = new GameObject("PauseTask");
			runner.AddComponent<ZendenorBaseMonoBehaviour>().StartCoroutine(Wait(runner));
		}

		private IEnumerator Wait(GameObject runner)
		{
			yield return new WaitForSeconds(seconds);
			Object.Destroy(runner);
			OnTaskComplete(new TaskEventArgs(true));
		}
	}
}
