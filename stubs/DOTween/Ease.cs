// Stand-in for DOTween's Ease: the easing curves the code picks.
namespace DG.Tweening
{
	public enum Ease
	{
		Unset,
		Linear,
		OutQuad,
		OutQuart,
		OutBack,
		InOutElastic,
	}
}
