// Stand-in for NGUI's UIToggle: a checkbox whose value a click (OnClick, sent by UICamera) flips.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	[SerializeField] private bool mIsActive = true;

	public bool value
	{
		get { return mIsActive; }
		set { mIsActive = value; }
	}

	private void OnClick()
	{
		value = !value;
	}
}
