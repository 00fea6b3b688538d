// Stand-in for DragonBones' UnityArmatureComponent: the armature on an object, with its animation player.
using UnityEngine;

namespace DragonBones
{
	public class UnityArmatureComponent : MonoBehaviour
	{
		private readonly Animation _animation = new Animation();

		public Animation animation
		{
			get { return _animation; }
		}
	}
}
