// Stand-in for NGUI's NGUIText: text measuring with the settings of the label last updated.
using UnityEngine;

public static class NGUIText
{
	public static int fontSize = 16;

	// Wide (CJK) characters take the full font size, others half of it; lines stack by font size.
	public static Vector2 CalculatePrintedSize(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return Vector2.zero;
		}
		float maxWidth = 0f;
		float width = 0f;
		int lines = 1;
		foreach (char c in text)
		{
			if (c == '\n')
			{
				lines++;
				width = 0f;
				continue;
			}
			width += c >= 0x2E80 ? fontSize : fontSize * 0.5f;
			if (width > maxWidth)
			{
				maxWidth = width;
			}
		}
		return new Vector2(maxWidth, lines * fontSize);
	}
}
