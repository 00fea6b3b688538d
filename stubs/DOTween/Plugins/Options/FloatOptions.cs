// Stand-in for DOTween's FloatOptions: a float tween's options.
namespace DG.Tweening.Plugins.Options
{
	public struct FloatOptions
	{
		public bool snapping;
	}
}
