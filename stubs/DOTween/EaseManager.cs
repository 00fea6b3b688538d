// Stand-in for DOTween's easing: the share (0..1, overshooting for Back/Elastic) of the change
// reached after `time` of `duration` seconds.
using System;

namespace DG.Tweening
{
	internal static class EaseManager
	{
		private const float PiTimes2 = (float)(Math.PI * 2);

		internal static float Evaluate(Ease ease, float time, float duration)
		{
			if (time >= duration)
			{
				return 1f;
			}
			float t = time / duration;
			// Eases not listed here fall back to OutQuad, unlike DOTween, which has its own curve
			// for each.
			switch (ease)
			{
				case Ease.Linear:
					return t;
				case Ease.OutQuart:
					t -= 1f;
					return -(t * t * t * t - 1f);
				case Ease.OutBack:
					const float s = 1.70158f;
					t -= 1f;
					return t * t * ((s + 1f) * t + s) + 1f;
				case Ease.InOutElastic:
					return InOutElastic(time, duration);
				default:
					return -t * (t - 2f);
			}
		}

		private static float InOutElastic(float time, float duration)
		{
			if (time <= 0f)
			{
				return 0f;
			}
			float t = time / (duration * 0.5f);
			float period = duration * (0.3f * 1.5f);
			float s = period / 4f;
			t -= 1f;
			if (t < 0f)
			{
				return -0.5f * (float)(Math.Pow(2, 10 * t) * Math.Sin((t * duration - s) * PiTimes2 / period));
			}
			return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * duration - s) * PiTimes2 / period)) * 0.5f + 1f;
		}
	}
}
