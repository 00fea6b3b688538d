// Stand-in for DOTween's Sequence: tweens laid on one timeline (Append one after another, Join
// alongside the last appended), played by the sequence.
using System.Collections.Generic;

namespace DG.Tweening
{
	public sealed class Sequence : Tween
	{
		internal readonly List<Tween> children = new List<Tween>();
		internal float lastAppendedPosition;
		private float lastTime;

		internal Sequence()
		{
			easeType = Ease.Linear;
			DOTween.AddActive(this);
		}

		internal void Insert(Tween t, float position)
		{
			DOTween.RemoveActive(t);
			t.isSequenced = true;
			t.sequencedPosition = position;
			children.Add(t);
			if (position + t.FullDuration > duration)
			{
				duration = position + t.FullDuration;
			}
		}

		internal override void Startup()
		{
		}

		internal override void ApplyTween(float time)
		{
			if (duration > 0)
			{
				time = EaseManager.Evaluate(easeType, time, duration) * duration;
			}
			if (time < lastTime)
			{
				foreach (Tween t in children)
				{
					t.isComplete = false;
					t.elapsed = 0;
				}
			}
			lastTime = time;
			foreach (Tween t in children.ToArray())
			{
				if (!t.isActive)
				{
					continue;
				}
				float local = time - t.sequencedPosition;
				if (local < t.delay)
				{
					continue;
				}
				if (t.isComplete && local >= t.FullDuration)
				{
					continue;
				}
				t.Goto(local - t.delay);
			}
		}

		internal override void Kill()
		{
			base.Kill();
			foreach (Tween t in children)
			{
				t.Kill();
			}
		}
	}
}
