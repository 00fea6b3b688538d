// Stand-in for DOTween's TweenExtensions: control of a playing tween.
namespace DG.Tweening
{
	public static class TweenExtensions
	{
		// Stops the tween; with complete, it first jumps to its end and calls onComplete.
		public static void Kill(this Tween t, bool complete = false)
		{
			if (t == null || !t.isActive)
			{
				return;
			}
			if (complete)
			{
				if (t.elapsedDelay < t.delay)
				{
					t.elapsedDelay = t.delay;
				}
				t.Goto(t.loops < 0 ? t.duration : t.duration * t.loops);
			}
			t.Kill();
		}
	}
}
