// Stand-in for DOTween's Tween: the base of tweens and sequences. A tween waits out its delay,
// reads its start value, moves through its loops as frames pass and calls onStart/onComplete.
using UnityEngine;

namespace DG.Tweening
{
	public abstract class Tween
	{
		public TweenCallback onStart;
		public TweenCallback onComplete;

		internal object target;
		internal float duration;
		internal float delay;
		internal int loops = 1;
		internal Ease easeType;
		internal bool isIndependentUpdate;
		internal bool autoKill = true;
		internal bool isActive = true;
		internal bool isSequenced;
		internal bool startupDone;
		internal bool playedOnce;
		internal bool isComplete;
		internal float elapsedDelay;
		internal float elapsed;
		// set by Sequence.Append/Join: where the tween starts in its sequence
		internal float sequencedPosition;

		internal abstract void Startup();

		// Sets the target to where the tween is `time` seconds into a loop.
		internal abstract void ApplyTween(float time);

		internal float FullDuration
		{
			get { return delay + (loops < 0 ? duration : duration * loops); }
		}

		internal bool TargetDestroyed
		{
			get
			{
				Object o = target as Object;
				return target is Object && o == null;
			}
		}

		// Moves the tween on by dt seconds of its own clock.
		internal void Advance(float dt)
		{
			if (!isActive || isComplete)
			{
				return;
			}
			if (elapsedDelay < delay)
			{
				elapsedDelay += dt;
				if (elapsedDelay < delay)
				{
					return;
				}
				dt = elapsedDelay - delay;
				elapsedDelay = delay;
			}
			Goto(elapsed + dt);
		}

		// Puts the tween at `time` seconds after its delay, firing its callbacks once.
		internal void Goto(float time)
		{
			if (!startupDone)
			{
				startupDone = true;
				Startup();
			}
			if (!playedOnce)
			{
				playedOnce = true;
				if (onStart != null)
				{
					onStart();
				}
				if (!isActive)
				{
					return;
				}
			}
			elapsed = time;
			if (loops >= 0 && time >= duration * loops)
			{
				ApplyTween(duration);
				if (!isComplete)
				{
					isComplete = true;
					if (onComplete != null)
					{
						onComplete();
					}
					if (autoKill && !isSequenced)
					{
						isActive = false;
					}
				}
				return;
			}
			isComplete = false;
			int completedLoops = duration > 0 ? (int)(time / duration) : 0;
			ApplyTween(time - completedLoops * duration);
		}

		internal virtual void Kill()
		{
			isActive = false;
		}
	}
}
