// Stand-in for NGUI's UIBasicSprite: a widget drawn from an image, possibly filled in part.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
	[SerializeField] protected float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}
