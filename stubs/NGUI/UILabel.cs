// Stand-in for NGUI's UILabel: a text widget.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] private Object mFont;
	[SerializeField] private string mText = "";
	[SerializeField] private int mFontSize = 16;

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			NGUIText.fontSize = mFontSize;
		}
	}

	public int fontSize
	{
		get { return mFontSize; }
		set { mFontSize = Mathf.Clamp(value, 0, 256); }
	}

	// The label's font, a bitmap UIFont or a dynamic Font.
	public Object ambigiousFont
	{
		get { return mFont; }
		set { mFont = value; }
	}
}
