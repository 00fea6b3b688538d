// Stand-in for DOTween's QuaternionOptions: a rotation tween's options.
namespace DG.Tweening.Plugins.Options
{
	public struct QuaternionOptions
	{
		public RotateMode rotateMode;
		public AxisConstraint axisConstraint;
	}
}
