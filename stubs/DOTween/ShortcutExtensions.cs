// Stand-in for DOTween (DG.Tweening.ShortcutExtensions): the tweens the game makes on transforms,
// and killing the tweens of a component.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3 start = target.localScale;
				return p => target.localScale = Tweener.Lerp(start, endValue, p);
			});
		}

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3 start = target.position;
				return p => target.position = Tweener.Lerp(start, endValue, p);
			});
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				float start = target.localPosition.x;
				return p =>
				{
					Vector3 v = target.localPosition;
					target.localPosition = new Vector3(Tweener.Lerp(start, endValue, p), v.y, v.z);
				};
			});
		}

		// LocalAxisAdd: turns by endValue (degrees, around the local axes) from where it stands.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
		{
			return target.Turn(duration, p => Tweener.Lerp(new Vector3(0, 0, 0), endValue, p));
		}

		// A shake that swings `vibrato` times with a shrinking swing and ends at the start rotation
		// (randomness is not imitated: the swing is regular).
		public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato, float randomness)
		{
			return target.Turn(duration, p => Tweener.Lerp(new Vector3(0, 0, 0), strength, (1 - p) * (float)Math.Sin(p * vibrato * Math.PI)));
		}

		public static int DOKill(this Component target, bool complete = false)
		{
			return DOTween.Kill(target, complete);
		}

		// Rotates the target by the change of the offset (degrees, local axes) from the last step.
		static Tweener Turn(this Transform target, float duration, Func<float, Vector3> offset)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3 done = new Vector3(0, 0, 0);
				return p =>
				{
					Vector3 now = offset(p);
					target.Rotate(new Vector3(now.x - done.x, now.y - done.y, now.z - done.z));
					done = now;
				};
			});
		}
	}
}
