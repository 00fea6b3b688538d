// Stand-in for DOTween's DG.Tweening.Core.DOTweenComponent: the hidden object whose Update moves the tweens.
using UnityEngine;

namespace DG.Tweening.Core
{
	public class DOTweenComponent : MonoBehaviour
	{
		private void Update()
		{
			DOTween.Update(Time.deltaTime, Time.unscaledDeltaTime);
		}
	}
}
