// Stand-in for DragonBones' Animation: plays one named animation at a time; Play with no name
// resumes the last one, Stop with no name stops whatever plays.
namespace DragonBones
{
	public class Animation
	{
		private AnimationState _lastAnimationState;

		public AnimationState Play(string animationName = null, int playTimes = -1)
		{
			if (string.IsNullOrEmpty(animationName) || (_lastAnimationState != null && _lastAnimationState.name == animationName))
			{
				if (_lastAnimationState == null)
				{
					return null;
				}
				_lastAnimationState.isPlaying = true;
				if (!string.IsNullOrEmpty(animationName))
				{
					_lastAnimationState.playTimes = playTimes;
				}
				return _lastAnimationState;
			}
			_lastAnimationState = new AnimationState(animationName, playTimes);
			return _lastAnimationState;
		}

		public void Stop(string animationName)
		{
			if (_lastAnimationState != null && (animationName == null || _lastAnimationState.name == animationName))
			{
				_lastAnimationState.isPlaying = false;
			}
		}
	}
}
