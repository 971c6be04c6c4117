// Stand-in for DOTween (DG.Tweening.Tweener): moves one value from where it stands when the tween
// starts (after its delay) to the end value, along its ease curve.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public class Tweener : Tween
	{
		internal Ease ease = Ease.OutQuad;
		readonly Func<Action<float>> startup;
		Action<float> apply;

		// startup reads the start value and returns the setter of the point p (0 = start, 1 = end).
		internal Tweener(object target, float duration, Func<Action<float>> startup)
		{
			this.target = target;
			this.duration = duration;
			this.startup = startup;
			DOTween.Add(this);
		}

		internal override void ApplyLoop(int loop, float p)
		{
			if (apply == null)
				apply = startup();
			float e = Evaluate(ease, Backward(loop) ? 1 - p : p);
			if (loopType == LoopType.Incremental)
				e += loop;
			apply(e);
		}

		static float Evaluate(Ease ease, float p)
		{
			const float s = 1.70158f;
			switch (ease)
			{
				case Ease.InSine: return 1 - (float)Math.Cos(p * Math.PI / 2);
				case Ease.InQuad: return p * p;
				case Ease.OutQuad: return p * (2 - p);
				case Ease.InOutCubic: return p < 0.5f ? 4 * p * p * p : 1 - (float)Math.Pow(2 - 2 * p, 3) / 2;
				case Ease.InBack: return p * p * ((s + 1) * p - s);
				case Ease.OutBack: p -= 1; return p * p * ((s + 1) * p + s) + 1;
				default: return p;
			}
		}

		internal static float Lerp(float a, float b, float p)
		{
			return a + (b - a) * p;
		}

		internal static Vector2 Lerp(Vector2 a, Vector2 b, float p)
		{
			return new Vector2(Lerp(a.x, b.x, p), Lerp(a.y, b.y, p));
		}

		internal static Vector3 Lerp(Vector3 a, Vector3 b, float p)
		{
			return new Vector3(Lerp(a.x, b.x, p), Lerp(a.y, b.y, p), Lerp(a.z, b.z, p));
		}

		internal static Color Lerp(Color a, Color b, float p)
		{
			return new Color(Lerp(a.r, b.r, p), Lerp(a.g, b.g, p), Lerp(a.b, b.b, p), Lerp(a.a, b.a, p));
		}
	}
}
