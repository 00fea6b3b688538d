// Stand-in for DOTween's ColorOptions: a colour tween's options.
namespace DG.Tweening.Plugins.Options
{
	public struct ColorOptions
	{
		public bool alphaOnly;
	}
}
