// Stand-in for NGUI's UIProgressBar: holds a 0..1 value.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	[SerializeField] private float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}
