// Stand-in for DOTween's Tweener: a tween of one value.
namespace DG.Tweening
{
	public abstract class Tweener : Tween
	{
		public abstract Tweener ChangeStartValue(object newStartValue, float newDuration = -1);

		public abstract Tweener ChangeEndValue(object newEndValue, float newDuration = -1, bool snapStartValue = false);

		public abstract Tweener ChangeEndValue(object newEndValue, bool snapStartValue);

		public abstract Tweener ChangeValues(object newStartValue, object newEndValue, float newDuration = -1);

		// Turns the tween into a From tween: it starts at its end value (or the current value plus
		// it, when relative) and goes back to the current value.
		internal abstract void SetFrom(bool relative);
	}
}
