// Stand-in for NGUI's NGUIMath: the rectangle helpers the project uses.
using UnityEngine;

public static class NGUIMath
{
	// A 0..1 texture-coordinate rectangle in pixels of a width x height texture.
	public static Rect ConvertToPixels(Rect rect, int width, int height, bool round)
	{
		Rect final = rect;
		if (round)
		{
			final.xMin = Mathf.RoundToInt(rect.xMin * width);
			final.xMax = Mathf.RoundToInt(rect.xMax * width);
			final.yMin = Mathf.RoundToInt((1f - rect.yMax) * height);
			final.yMax = Mathf.RoundToInt((1f - rect.yMin) * height);
		}
		else
		{
			final.xMin = rect.xMin * width;
			final.xMax = rect.xMax * width;
			final.yMin = (1f - rect.yMax) * height;
			final.yMax = (1f - rect.yMin) * height;
		}
		return final;
	}
}
