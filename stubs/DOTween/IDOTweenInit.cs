// Stand-in for DOTween's IDOTweenInit: what DOTween.Init hands back.
namespace DG.Tweening
{
	public interface IDOTweenInit
	{
	}
}
