/*
 * Draws a string as a row of UI Image children, one per character, using sprites from an
 * ImageFont. Update compares Text with the last drawn mText, and on a change UpdateText rebuilds
 * the row. The rebuild reuses existing Images in order, places each to the right of the previous
 * one and destroys any left over. CountPostion then shifts the row by alignment and offset.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace RenbeRio.Helper
{
	public class ImageText : MonoBehaviour
	{
		public ImageFont	Font;
		public float		Gap;
		public Color		color = Color.white;
		protected string 	mText = string.Empty;
		public string 		Text = string.Empty;	//			 配置项
		public AlignType 	Align = AlignType.Center;
		public float		UnitScale = 1f;
		
		private List<Image> mGameObjects = new List<Image>();
		private List<Image> mOldGameObjects = new List<Image>();
		protected Vector2	mOffset = Vector2.zero;

		protected void UpdateText()
		{
			mOldGameObjects = mGameObjects;
			mGameObjects = new List<Image>();
			string[] words = SplitString(mText);
			for (var i = 0; i < words.Length; i++)
			{
				// Characters with no sprite in the font are skipped and take up no space.
				Image go = CreateImage(words[i]);
				if (go == null)
				{
					continue;
				}
				if (CharIsUnit(words[i]))
				{
					go.rectTransform.localScale = new Vector3(UnitScale, UnitScale, 1f);
				}
				go.color = color;
				float localPosition = 0f;
				if (mGameObjects.Count > 0)
				{
					// Each glyph's x is the previous x plus the previous width and Gap, scaled by
					// UnitScale when that previous glyph is a unit character: widths of 20 and a
					// Gap of 2 give x = 0, 22, 44.
					localPosition += mGameObjects[mGameObjects.Count - 1].rectTransform.localPosition.x;
					if (CharIsUnit(mGameObjects[mGameObjects.Count - 1].name))
					{
						localPosition += (mGameObjects[mGameObjects.Count - 1].rectTransform.sizeDelta.x + Gap) * UnitScale;
					}
					else
					{
						localPosition += mGameObjects[mGameObjects.Count - 1].rectTransform.sizeDelta.x + Gap;
					}
				}
				go.rectTransform.localPosition = new Vector3(localPosition, 0, 0);
				mGameObjects.Add(go);
			}
			
			foreach(Image go in mOldGameObjects)
			{
				Destroy(go.gameObject);
			}
			mOldGameObjects = null;
			CountPostion();
		}

		private static bool CharIsUnit(string ch)
		{
			// SplitString yields one-character strings, so this tests membership in the fixed
			// character set.
			return "金币元宝喇叭券".Contains(ch);
		}
		
		private Image CreateImage(string ch)
		{
			var sprite = Font.Get(ch);
			if (sprite == null)
			{
				return null;
			}
			Image go;
			if (mOldGameObjects == null || mOldGameObjects.Count == 0)
			{
				go = new GameObject(ch).AddComponent<Image>();
				go.rectTransform.SetParent(transform);
			}
			else
			{
				go = mOldGameObjects[0];
				mOldGameObjects.RemoveAt(0);
			}
			
			go.name = ch;
			go.rectTransform.pivot = Vector2.zero;
			go.transform.localPosition = Vector3.one;
			go.transform.localScale = Vector3.one;
			go.sprite = sprite;
			go.SetNativeSize();

			return go;
		}

		private string[] SplitString(string Text)
		{
			List<string> words = new List<string>();
			// The '.' pattern does not match \n, so line breaks are dropped from the drawn text.
			var match = Regex.Matches(Text, "(.)");
			foreach (Match m in match)
			{
				words.Add(m.Value);
			}
			return words.ToArray();
		}

		private void CountPostion()
		{
			if (mGameObjects == null || mGameObjects.Count == 0)
			{
				return;
			}

			// Width is the left edge of the last glyph, not its right edge: for x = 0, 22, 44,
			// Center shifts by 22 to give -22, 0, 22, and Right shifts by 44.
			float width = mGameObjects[mGameObjects.Count - 1].rectTransform.localPosition.x;
			// Any other alignment leaves positions unshifted and does not apply mOffset.
			switch(Align)
			{
				case AlignType.Center:
					foreach (Image go in mGameObjects)
					{
						go.rectTransform.localPosition -= new Vector3(width/2f, 0, 0);
						go.rectTransform.localPosition += (Vector3)mOffset;
					}
					break;
				case AlignType.Right:
					foreach (Image go in mGameObjects)
					{
						go.rectTransform.localPosition -= new Vector3(width, 0, 0);
						go.rectTransform.localPosition += (Vector3)mOffset;
					}
					break;
			}
		}

		void Awake()
		{
			Image[] images = transform.GetComponentsInChildren<Image>();
			// Images already present become the current row, so the first rebuild reuses them
			// instead of creating new ones.
			mGameObjects.AddRange(images);
		}

		void Update()
		{
			if (Text != mText)
			{
				mText = Text;
				UpdateText();
			}
		}
	}
}
