// Stand-in for DOTween (DG.Tweening.ShortcutExtensions46): the tweens the game makes on UI elements
// (graphics, canvas groups, rect transforms, sliders, scroll rects).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	/// <summary>
	/// Each tween here reads its start value from the UI element the first time it applies, then
	/// sets that property to the eased point between start and end value on every step.
	/// </summary>
	public static class ShortcutExtensions46
	{
		public static Tweener DOColor(this Graphic target, Color endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				Color start = target.color;
				return p => target.color = Tweener.Lerp(start, endValue, p);
			});
		}

		// Only the alpha moves.
		public static Tweener DOFade(this Graphic target, float endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				float start = target.color.a;
				return p =>
				{
					Color c = target.color;
					c.a = Tweener.Lerp(start, endValue, p);
					target.color = c;
				};
			});
		}

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				float start = target.alpha;
				return p => target.alpha = Tweener.Lerp(start, endValue, p);
			});
		}

		// snapping: whole-number positions.
		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
		{
			return new Tweener(target, duration, () =>
			{
				Vector2 start = target.anchoredPosition;
				return p =>
				{
					Vector2 v = Tweener.Lerp(start, endValue, p);
					target.anchoredPosition = snapping ? new Vector2((float)Math.Round(v.x), (float)Math.Round(v.y)) : v;
				};
			});
		}

		public static Tweener DOValue(this Slider target, float endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				float start = target.value;
				return p => target.value = Tweener.Lerp(start, endValue, p);
			});
		}

		public static Tweener DOHorizontalNormalizedPosition(this ScrollRect target, float endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				float start = target.horizontalNormalizedPosition;
				return p => target.horizontalNormalizedPosition = Tweener.Lerp(start, endValue, p);
			});
		}
	}
}
