// Stand-in for DOTween (DG.Tweening.TweenExtensions): stopping a tween, and Play.
namespace DG.Tweening
{
	public static class TweenExtensions
	{
		// complete: first jumps to the end (firing OnComplete), unless the tween loops forever. A null tween is ignored.
		public static void Kill(this Tween t, bool complete = false)
		{
			if (t == null)
				return;
			if (complete && t.active && t.loops >= 0)
				t.Goto(t.FullDuration);
			t.active = false;
		}

		// Tweens play from their creation and nothing here pauses them, so there is nothing to resume.
		public static T Play<T>(this T t) where T : Tween
		{
			return t;
		}
	}
}
