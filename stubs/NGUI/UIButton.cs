// Stand-in for NGUI's UIButton: on a click (OnClick, sent by UICamera) it runs its onClick
// delegates; its sprite shows pressedSprite while pressed and normalSprite otherwise.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	public string pressedSprite;

	[SerializeField] private string mNormalSprite;

	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = TargetSprite();
			if (sprite != null)
			{
				sprite.spriteName = value;
			}
		}
	}

	private UISprite TargetSprite()
	{
		return GetComponent<UISprite>();
	}

	private void OnPress(bool isPressed)
	{
		UISprite sprite = TargetSprite();
		if (sprite == null)
		{
			return;
		}
		if (isPressed && !string.IsNullOrEmpty(pressedSprite))
		{
			sprite.spriteName = pressedSprite;
		}
		else if (!isPressed && !string.IsNullOrEmpty(mNormalSprite))
		{
			sprite.spriteName = mNormalSprite;
		}
	}

	private void OnClick()
	{
		if (current != null)
		{
			return;
		}
		current = this;
		try
		{
			EventDelegate.Execute(onClick);
		}
		finally
		{
			current = null;
		}
	}
}
