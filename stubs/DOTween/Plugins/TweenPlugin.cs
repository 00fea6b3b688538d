// Stand-in for DOTween's value plugins: how a TweenerCore turns its T2 start and change into the
// T1 value for a given share of the way.
using DG.Tweening.Core;

namespace DG.Tweening.Plugins
{
	internal abstract class TweenPlugin<T1, T2, TPlugOptions> where TPlugOptions : struct
	{
		internal abstract T2 ConvertToStartValue(TweenerCore<T1, T2, TPlugOptions> t, T1 value);

		internal abstract T2 GetChangeValue(TweenerCore<T1, T2, TPlugOptions> t, T2 startValue, T2 endValue);

		internal abstract T2 Add(T2 a, T2 b);

		internal abstract T1 Evaluate(TweenerCore<T1, T2, TPlugOptions> t, T2 startValue, T2 changeValue, float pct);
	}
}
