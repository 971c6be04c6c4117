// Stand-in for DOTween (DG.Tweening.Sequence): a timeline of tweens; each part runs when the sequence's
// time reaches it, parts placed at the same time run together.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
	public sealed class Sequence : Tween
	{
		readonly List<Tween> parts = new List<Tween>();
		readonly List<float> starts = new List<float>();
		internal float lastInsert;
		float position;
		int loop;

		internal Sequence()
		{
			DOTween.Add(this);
		}

		internal void Insert(float at, Tween t)
		{
			t.parent = this;
			if (t.loops < 0)
				t.loops = 1; // as in DOTween: a part cannot loop forever
			parts.Add(t);
			starts.Add(at);
			lastInsert = at;
			duration = Math.Max(duration, at + t.FullDuration);
		}

		internal void Prepend(float interval)
		{
			for (int i = 0; i < starts.Count; i++)
				starts[i] += interval;
			lastInsert += interval;
			duration += interval;
		}

		internal override void ApplyLoop(int loop, float p)
		{
			if (loop != this.loop)
			{
				// Ends the loop that ran; a Restart loop then rewinds its parts to their start.
				MoveTo(Backward(this.loop) ? 0 : duration);
				if (loopType != LoopType.Yoyo)
					MoveTo(0);
				this.loop = loop;
			}
			MoveTo((Backward(loop) ? 1 - p : p) * duration);
		}

		// Moves every part whose time span meets the way from the current position to `to`, in the
		// order of the way.
		void MoveTo(float to)
		{
			bool forward = to >= position;
			float from = Math.Min(position, to), till = Math.Max(position, to);
			for (int k = 0; k < parts.Count; k++)
			{
				int i = forward ? k : parts.Count - 1 - k;
				float span = parts[i].FullDuration;
				if (starts[i] > till || starts[i] + span < from)
					continue;
				parts[i].Goto(Math.Min(Math.Max(to - starts[i], 0), span));
			}
			position = to;
		}
	}
}
