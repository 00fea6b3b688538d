// Stand-in for NGUI's TweenRotation: turns the local rotation between the Euler angles `from` and `to`.
using UnityEngine;

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Quaternion value
	{
		get { return transform.localRotation; }
		set { transform.localRotation = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Quaternion.Euler(from * (1f - factor) + to * factor);
	}
}
