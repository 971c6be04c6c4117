// Stand-in for DOTween (DG.Tweening.Tween): what tweeners and sequences share: target, delay, loops,
// the completion callback, and moving to a point of its timeline.
using System;

namespace DG.Tweening
{
	public abstract class Tween
	{
		internal object target;
		internal float delay;
		internal float duration;
		internal float elapsed;
		internal int loops = 1;
		internal LoopType loopType;
		internal bool independentUpdate;
		internal bool active = true;
		internal bool completed;
		internal Sequence parent;
		internal TweenCallback onComplete;

		// Delay plus every loop; endless for infinite loops.
		internal float FullDuration
		{
			get { return loops < 0 ? float.PositiveInfinity : delay + duration * loops; }
		}

		// Puts the tween where it is `time` seconds after its start (delay included); OnComplete fires
		// when the end is reached.
		internal void Goto(float time)
		{
			float t = time - delay;
			if (t < 0)
			{
				completed = false;
				return;
			}
			int loop = Math.Max(loops, 1) - 1;
			float p = 1;
			if (duration > 0 && (loops < 0 || t < duration * loops))
			{
				loop = (int)(t / duration);
				p = t / duration - loop;
			}
			ApplyLoop(loop, p);
			if (time < FullDuration)
				completed = false;
			else if (!completed)
			{
				completed = true;
				if (onComplete != null)
					onComplete();
			}
		}

		// Applies the point p (0..1) of loop number `loop`.
		internal abstract void ApplyLoop(int loop, float p);

		internal bool Backward(int loop)
		{
			return loopType == LoopType.Yoyo && loop % 2 == 1;
		}
	}
}
