/*
 * Switches a Button on or off and tints it to match: white when enabled, grey when disabled. The
 * tint goes on the button's image and on every Image beneath it. If the GameObject has no Button,
 * nothing happens.
 */
using UnityEngine;
using UnityEngine.UI;


public class EnableButton : MonoBehaviour
{

	public EnableButton()
	{
	}

	//要实现这个功能bj灰， 激活Button可以用Button.enabled = true;
	//这里用不激活Button的方式实现。
	public void EnableTheButton(bool enabled)
	{
		Button btn = GetComponent<Button>();
		if (btn != null)
		{
			btn.enabled = enabled;
			const float grey = 0.72156862745098f;	//184/255
			var color = new Color();
			if (enabled)
			{
				color = new Color(1, 1, 1);
			}
			else
			{
				color = new Color(grey, grey, grey);
			}

			btn.image.color = color;
			Image[] images = btn.GetComponentsInChildren<Image>();
			foreach (Image image in images)
			{
				image.color = color;
			}
		}
	}
}
