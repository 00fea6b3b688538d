// Stand-in for DragonBones' AnimationState: one playing animation.
namespace DragonBones
{
	public class AnimationState
	{
		public string name;
		public int playTimes;
		public bool isPlaying;

		internal AnimationState(string name, int playTimes)
		{
			this.name = name;
			this.playTimes = playTimes;
			isPlaying = true;
		}
	}
}
