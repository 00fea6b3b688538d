// Stand-in for DOTween's VectorOptions: a vector tween's options.
namespace DG.Tweening.Plugins.Options
{
	public struct VectorOptions
	{
		public AxisConstraint axisConstraint;
		public bool snapping;
	}
}
