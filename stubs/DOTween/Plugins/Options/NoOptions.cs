// Stand-in for DOTween's NoOptions: for tweens with no options (int, double).
namespace DG.Tweening.Plugins.Options
{
	public struct NoOptions
	{
	}
}
