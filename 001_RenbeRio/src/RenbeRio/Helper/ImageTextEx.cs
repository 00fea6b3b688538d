/*
 * Redraws, always centred, when Offset changes as well as the text, and offers Refresh for
 * rebuilding on demand.
 */
using UnityEngine;

namespace RenbeRio.Helper
{
	public class ImageTextEx : ImageText 
	{
		public Vector2 Offset;

		void Update() 
		{
			if(Text != mText || Offset != mOffset)
			{
				Align = AlignType.Center;
				mOffset = Offset;
				mText = Text;
				UpdateText();
			}
		}

		public void Refresh()
		{
			UpdateText();
		}
	}
}
