// Stand-in for DOTween (DG.Tweening.ShortcutExtensions43): the tweens the game makes on sprite renderers.
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions43
	{
		public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				Color start = target.color;
				return p => target.color = Tweener.Lerp(start, endValue, p);
			});
		}

		// Only the alpha moves.
		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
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
	}
}
