// Stand-in for DOTween's RotateMode.
namespace DG.Tweening
{
	public enum RotateMode
	{
		// the shortest way, each angle turning at most 180 degrees
		Fast,
	}
}
