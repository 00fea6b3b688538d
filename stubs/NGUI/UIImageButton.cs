// Stand-in for NGUI's UIImageButton: switches its target sprite between normal, hover and pressed images.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;

	private void OnEnable()
	{
		SetSprite(normalSprite);
	}

	private void OnHover(bool isOver)
	{
		SetSprite(isOver ? hoverSprite : normalSprite);
	}

	private void OnPress(bool pressed)
	{
		SetSprite(pressed ? pressedSprite : normalSprite);
	}

	private void SetSprite(string sprite)
	{
		if (target != null && !string.IsNullOrEmpty(sprite))
		{
			target.spriteName = sprite;
		}
	}
}
