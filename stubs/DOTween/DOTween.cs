// Stand-in for DOTween (DG.Tweening.DOTween): makes sequences and value tweens, kills tweens by target,
// and keeps the live tweens, which a hidden DontDestroyOnLoad object moves on the engine's frame clock.
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();
		static DOTweenComponent updater;

		public static Sequence Sequence()
		{
			return new Sequence();
		}

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return new Tweener(null, duration, () =>
			{
				float start = getter();
				return p => setter(Tweener.Lerp(start, endValue, p));
			});
		}

		// Kills the running tweens made on the target (tweens inside a sequence belong to the sequence).
		public static int Kill(object targetOrId, bool complete = false)
		{
			int killed = 0;
			foreach (Tween t in tweens.ToArray())
			{
				if (t.active && t.parent == null && t.target == targetOrId)
				{
					t.Kill(complete);
					killed++;
				}
			}
			return killed;
		}

		internal static void Add(Tween t)
		{
			if (updater == null)
			{
				// First tween, or the engine was reset and took the old updater (and its tweens) with it.
				tweens.Clear();
				GameObject go = new GameObject("[DOTween]");
				Object.DontDestroyOnLoad(go);
				updater = go.AddComponent<DOTweenComponent>();
			}
			tweens.Add(t);
		}

		// One frame: every running tween moves by the frame's time; a finished tween, or one whose target
		// was destroyed, stops.
		internal static void Update()
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (t.target is Object && (Object)t.target == null)
					t.active = false;
				if (!t.active || t.parent != null)
					continue;
				t.elapsed += t.independentUpdate ? Time.unscaledDeltaTime : Time.deltaTime;
				t.Goto(t.elapsed);
				if (t.elapsed >= t.FullDuration)
					t.active = false;
			}
			tweens.RemoveAll(t => !t.active || t.parent != null);
		}
	}
}
