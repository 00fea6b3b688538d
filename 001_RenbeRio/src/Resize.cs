/*
 * Copies the width, the height, or both from a Target RectTransform onto this object's
 * RectTransform, once, in Start. With no Target it does nothing and leaves mTrans unset.
 */
using UnityEngine;

class Resize : MonoBehaviour
{
	public RectTransform Target;
	public TargetOrientation Orientation;

	private RectTransform mTrans;

	public enum TargetOrientation
	{
		Height,Width,Both
	}

	void Start ()
	{
		if(Target == null) {
			return ;
		}
		mTrans = GetComponent<RectTransform> ();
		ReSize ();
	}

	/// <summary>
	/// Any axis not selected keeps its current sizeDelta. Changes to Target after Start are not
	/// followed.
	/// </summary>
	void ReSize()
	{
		switch(Orientation) {
		case TargetOrientation.Width:
			mTrans.SetSizeDelta (Target.rect.width, mTrans.sizeDelta.y);
			break;
		case TargetOrientation.Height:
			mTrans.SetSizeDelta (mTrans.sizeDelta.x, Target.rect.height);
			break;
		case TargetOrientation.Both:
			mTrans.SetSizeDelta (Target.rect.width, Target.rect.height);
			break;
		}
	}
}
