// Stand-in for the Unity engine (UnityEngine.Coroutine): a running IEnumerator; it resumes after
// `yield return null` (next frame), WaitForSeconds, WaitForEndOfFrame, a nested IEnumerator or a Coroutine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waitingFor;
		int yieldFrame;
		double resumeAt;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
			stack.Push(routine);
		}

		internal bool Ready()
		{
			if (waitingFor is WaitForSeconds)
				return Time.timeExact >= resumeAt;
			if (waitingFor is WaitForEndOfFrame)
				return true;
			var other = waitingFor as Coroutine;
			if (other != null)
				return other.done;
			return Time.frameCount > yieldFrame;
		}

		// Runs the routine up to its next yield.
		internal void Step()
		{
			while (!done)
			{
				if (stack.Count == 0)
				{
					done = true;
					return;
				}
				var e = stack.Peek();
				bool moved;
				try
				{
					moved = e.MoveNext();
				}
				catch (Exception ex)
				{
					Debug.LogException(ex);
					done = true;
					return;
				}
				if (!moved)
				{
					stack.Pop();
					continue;
				}
				var inner = e.Current as IEnumerator;
				if (inner != null)
				{
					stack.Push(inner);
					continue;
				}
				waitingFor = e.Current;
				yieldFrame = Time.frameCount;
				var seconds = waitingFor as WaitForSeconds;
				if (seconds != null)
					resumeAt = Time.timeExact + seconds.seconds;
				return;
			}
		}
	}
}
